using UnityEngine;

/// <summary>
/// A seat in a car; a driver's seat has an input handler.
/// </summary>
public class Seat : MonoBehaviour
{
    public InputHandler inputHandler;

    public int NetworkIndex
    {
        get;
        private set;
    }

    public void SetNetworkIndex(int index)
    {
        NetworkIndex = index;
    }
}
