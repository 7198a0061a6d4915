using UnityEngine;

/// <summary>
/// Marks a scope attachment.
/// </summary>
public class ScopeADS : MonoBehaviour
{
}
