namespace TortaZa
{
    /// <summary>
    /// The cause of a <see cref="DrivePackageException" />
    /// </summary>
    public enum DrivePackageStatus
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The drive package file could not be read
        /// </summary>
        FileReadError,

        /// <summary>
        /// The image header could not be read
        /// </summary>
        ReadImageHeaderError,
    }
}
