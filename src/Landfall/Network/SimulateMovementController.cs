/*
 * Feeds local input and pose into a static TABGPlayerClient at a jittered rate of about ten
 * updates a second. Awake creates that client, binds it to a NetworkPlayer object in the scene and
 * caches child transforms and the InputHandler. Each Update adds elapsed time, and once the
 * interval has passed it packs the input flags into a movement byte. It then pushes direction,
 * flags, offset hip position and look angles to the client. Awake must run before any send, since
 * the sends read the cached references.
 */
using TABG;
using UnityEngine;

namespace Landfall.Network
{
    public class SimulateMovementController : MonoBehaviour
    {
        readonly int MSG_PER_SECOND = 10;
        float m_SendRate;
        float m_Counter;

        Transform m_Hip;
        Transform m_Yrot;
        Transform m_Xrot;
        InputHandler m_InputHandler;
        Vector3 m_Offset = new Vector3(5f, 0f, 5f);
        
        public static TABGPlayerClient LocalPlayer
        {
            get;
            private set;
        }

        void Awake()
        {
            // One interval between messages: 0.1 s at 10 messages a second.
            m_SendRate = 1f / MSG_PER_SECOND;
            // The static LocalPlayer is replaced each time an instance wakes; its name is fixed
            // and both indices are 0.
            LocalPlayer = new TABGPlayerClient("Testing", 0, 0);
            // Binds to whichever NetworkPlayer FindObjectOfType returns first; UpdateObject also
            // caches that object's hip.
            LocalPlayer.UpdateObject(FindObjectOfType<NetworkPlayer>().gameObject);
            InitReferences();
        }

        void InitReferences()
        {
            m_Hip = GetComponentInChildren<Hip>().transform;
            m_Yrot = GetComponentInChildren<MouseYLook>().transform;
            m_Xrot = GetComponentInChildren<RotateByMouseInput>().transform;
            m_InputHandler = GetComponent<InputHandler>();
        }

        void Update()
        {
            TickSendCounter();
        }

        void TickSendCounter()
        {
            m_Counter += Time.deltaTime;
            if (m_Counter >= m_SendRate)
            {
                ResetCounter();
                SendUpdates();
            }
        }

        void ResetCounter()
        {
            m_Counter = 0f;
            // Pulls the counter below zero by up to twice the interval, so at 10 messages a second
            // the next send waits between 0.1 and 0.3 s rather than a fixed 0.1 s.
            m_Counter -= Random.Range(0f, m_SendRate*2f);
        }

        void SendUpdates()
        {
            Vector3 movement = m_InputHandler.inputMovementDirection;
            byte movementType = 0;
            if (m_InputHandler.isWalkingForward)
            {
                // Each active input state adds its own flag to one byte through SetBit.
                movementType = movementType.SetBit((byte)MovementType.Forward);
                Debug.Log("isWalkingForward");
            }
            if (m_InputHandler.isWalkingBackward)
            {
                movementType = movementType.SetBit((byte)MovementType.Backward);
                Debug.Log("isWalkingBackward");
            }
            if (m_InputHandler.isStrafing)
            {
                movementType = movementType.SetBit((byte)MovementType.Straif);
                Debug.Log("isStrafing");
            }
            if (m_InputHandler.isSpringting)
            {
                movementType = movementType.SetBit((byte)MovementType.Sprinting);
                Debug.Log("isSpringting");
            }
            if (m_InputHandler.isCrouching)
            {
                movementType = movementType.SetBit((byte)MovementType.Crouching);
                Debug.Log("isCrouching");
            }
            LocalPlayer.UpdateMovementDirection(movement);
            LocalPlayer.UpdateMovementType(movementType);
            // The sent position is the hip moved by m_Offset, 5 units on x and 5 on z.
            LocalPlayer.UpdatePosition((m_Hip.position + m_Offset));
            // Pitch is the MouseYLook transform's local x angle and yaw the RotateByMouseInput
            // transform's local y angle.
            LocalPlayer.UpdateRotation(new Vector2(m_Yrot.localRotation.eulerAngles.x, m_Xrot.localRotation.eulerAngles.y));
        }

    }
}
