using UnityEngine;

/// <summary>
/// The local player's movement keys, read every frame: W and S forward and back, A and D
/// sideways, LeftShift to sprint and LeftControl to crouch.
/// </summary>
public class InputHandler : MonoBehaviour
{
    [HideInInspector]
    public Vector3 inputMovementDirection;
    [HideInInspector]
    public bool isWalkingForward;
    [HideInInspector]
    public bool isWalkingBackward;
    [HideInInspector]
    public bool isStrafing;
    [HideInInspector]
    public bool isSpringting;
    [HideInInspector]
    public bool isCrouching;

    void Update()
    {
        bool left = Input.GetKey(KeyCode.A);
        bool right = Input.GetKey(KeyCode.D);
        isWalkingForward = Input.GetKey(KeyCode.W);
        isWalkingBackward = Input.GetKey(KeyCode.S);
        isStrafing = left || right;
        isSpringting = Input.GetKey(KeyCode.LeftShift);
        isCrouching = Input.GetKey(KeyCode.LeftControl);
        inputMovementDirection = new Vector3((right ? 1f : 0f) - (left ? 1f : 0f), 0f, (isWalkingForward ? 1f : 0f) - (isWalkingBackward ? 1f : 0f));
    }
}
