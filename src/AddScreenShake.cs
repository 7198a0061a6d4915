using UnityEngine;

/// <summary>
/// Shakes the scene's camera, when there is one.
/// </summary>
public class AddScreenShake : MonoBehaviour
{
    public float strength = .1f;

    public void DoShake(float amount)
    {
        Camera cam = FindObjectOfType<Camera>();
        if (cam)
        {
            float shake = amount * strength;
            cam.transform.position += new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), 0f);
        }
    }
}
