using UnityEngine;

/// <summary>
/// Script to be placed on each teams house.
/// </summary>
public class BrawlSpawnHouseTag : MonoBehaviour
{
    [SerializeField]
    int m_TeamID;

    public int TeamID
    {
        get
        {
            return m_TeamID;
        }
    }
}
