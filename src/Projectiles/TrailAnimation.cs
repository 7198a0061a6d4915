using UnityEngine;

/// <summary>
/// The animated trail of an effect: it keeps the transform it follows.
/// </summary>
public class TrailAnimation : MonoBehaviour
{
    public Transform parent;
}
