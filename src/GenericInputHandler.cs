using UnityEngine;

/// <summary>
/// Input for an object that no player holds: Space.
/// </summary>
public class GenericInputHandler : MonoBehaviour
{
    [HideInInspector]
    public bool space;

    void Update()
    {
        space = Input.GetKey(KeyCode.Space);
    }
}
