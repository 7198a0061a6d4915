// Stand-in for the Unity engine: not the engine, only what the game's scripts call, so that they run here.
// World values are kept as set: moving or turning a parent does not move its children, and a local
// rotation is the rotation itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
            rotation = Quaternion.identity;
            localScale = new Vector3(1f, 1f, 1f);
        }

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; }

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Vector3 localScale { get; set; }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                if (m_Parent != null)
                {
                    m_Parent.children.Remove(this);
                }
                m_Parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
