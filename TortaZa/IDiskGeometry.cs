namespace TortaZa
{
    /// <summary>
    /// A disk's geometry
    /// </summary>
    public interface IDiskGeometry
    {
        /// <summary>
        /// Gets the cylinders.
        /// </summary>
        long Cylinders { get; }

        /// <summary>
        /// Gets the type of the media.
        /// </summary>
        MediaType MediaType { get; }

        /// <summary>
        /// Gets the tracks per cylinder.
        /// </summary>
        uint TracksPerCylinder { get; }

        /// <summary>
        /// Gets the sectors per track.
        /// </summary>
        uint SectorsPerTrack { get; }

        /// <summary>
        /// Gets the bytes per sector.
        /// </summary>
        uint BytesPerSector { get; }

        /// <summary>
        /// Gets the size.
        /// </summary>
        long Size { get; }
    }
}
