/*
 * Keeps a child camera hidden until Init turns it on, and GoToPodium snaps it to the pose of a
 * serialized podium transform.
 */
using UnityEngine;

public class BattleCameraTAG : MonoBehaviour {

    [SerializeField]
    private Transform m_PodiumPosition;
    private Camera m_Camera;

    void Awake()
    {
        m_Camera = GetComponentInChildren<Camera>();
        // Awake throws when no child camera exists.
        if (m_Camera == null)
        {
            throw new System.Exception("Cant find camera for battlecam");
        }
        m_Camera.gameObject.SetActive(false);
    }
    public void Init()
    {
        m_Camera.gameObject.SetActive(true);
    }

    public void GoToPodium()
    {
        m_Camera.transform.position = m_PodiumPosition.position;
        m_Camera.transform.rotation = m_PodiumPosition.rotation; 
    }
}
