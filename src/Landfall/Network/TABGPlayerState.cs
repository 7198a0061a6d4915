namespace Landfall.Network
{
    /// <summary>
    /// Flags of a player's state, which may be set together.
    /// </summary>
    [System.Flags]
    public enum TABGPlayerState
    {
        None = 0,
        Buff = 1,
        Transcendance = 2
    }
}
