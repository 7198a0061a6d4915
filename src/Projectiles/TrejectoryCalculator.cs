using UnityEngine;

/// <summary>
/// Works out a projectile's path; the gun enables it when it shoots.
/// </summary>
public class TrejectoryCalculator : MonoBehaviour
{
}
