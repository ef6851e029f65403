namespace TortaZa
{
    /// <summary>
    /// The type of a disk's media
    /// </summary>
    public enum MediaType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Removable media
        /// </summary>
        RemovableMedia = 11,

        /// <summary>
        /// Fixed media
        /// </summary>
        FixedMedia = 12,
    }
}
