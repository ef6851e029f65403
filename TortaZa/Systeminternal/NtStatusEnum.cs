namespace TortaZa.Systeminternal
{
    /// <summary>
    /// NT status codes
    /// </summary>
    internal enum NtStatusEnum : uint
    {
        /// <summary>
        /// Success
        /// </summary>
        Success = 0x00000000,

        /// <summary>
        /// Unsuccessful
        /// </summary>
        Unsuccessful = 0xC0000001,
    }
}
