/*
 * Component that tags a scene object with an integer spawn ID.
 */
using UnityEngine;
public class SpawnPointTAG : MonoBehaviour
{
    public int ID;
}
