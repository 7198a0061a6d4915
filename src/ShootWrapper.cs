using UnityEngine;

public enum WeaponType
{
    None
}

/// <summary>
/// What a shot tells the network: the muzzle's position and rotation, or a flag alone.
/// </summary>
public class ShootWrapper
{
    public Vector3 Position { get; private set; }
    public Quaternion Rotation { get; private set; }
    public bool Flag { get; private set; }
    public WeaponType WeaponType { get; private set; }

    public ShootWrapper(Vector3 position, Quaternion rotation)
    {
        Position = position;
        Rotation = rotation;
    }

    public ShootWrapper(bool flag, WeaponType weaponType)
    {
        Flag = flag;
        WeaponType = weaponType;
    }
}

/// <summary>
/// Where a shot starts and where it points, when the network gives them.
/// </summary>
public class ShootDirectionWrapper
{
    public Vector3 Position;
    public Quaternion Direction;
}
