using UnityEngine;

/// <summary>
/// Marks the transform that the mouse turns sideways.
/// </summary>
public class RotateByMouseInput : MonoBehaviour
{
}
