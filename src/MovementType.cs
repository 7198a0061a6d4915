namespace TABG
{
    /// <summary>
    /// The bit numbers of a player's movement flags.
    /// </summary>
    public enum MovementType : byte
    {
        Forward = 0,
        Backward = 1,
        Straif = 2,
        Sprinting = 3,
        Crouching = 4
    }

    public static class ByteExtensions
    {
        /// <summary>
        /// The value with that bit set.
        /// </summary>
        public static byte SetBit(this byte value, byte bit)
        {
            return (byte)(value | (1 << bit));
        }
    }
}
