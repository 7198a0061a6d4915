using UnityEngine;

namespace TABGInput
{
    /// <summary>
    /// The player's input actions, read from the engine's keys.
    /// </summary>
    public class PlayerActions
    {
        public static readonly PlayerActions Instance = new PlayerActions();

        public readonly PlayerAction Fire = new PlayerAction(KeyCode.Mouse0);
    }

    public class PlayerAction
    {
        readonly KeyCode m_Key;

        public PlayerAction(KeyCode key)
        {
            m_Key = key;
        }

        /// <summary>
        /// True on the frame the key goes down.
        /// </summary>
        public bool WasPressed
        {
            get { return Input.GetKeyDown(m_Key); }
        }
    }
}
