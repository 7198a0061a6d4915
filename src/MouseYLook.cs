using UnityEngine;

/// <summary>
/// Marks the transform that the mouse turns up and down.
/// </summary>
public class MouseYLook : MonoBehaviour
{
}
