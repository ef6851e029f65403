namespace TortaZa.Systeminternal
{
    /// <summary>
    /// The native Linux disk geometry
    /// </summary>
    internal class NativeLinuxDiskGeometry : IDiskGeometry
    {
        #region Locals

        /// <summary>
        /// The cylinders
        /// </summary>
        private long _cylinders;

        /// <summary>
        /// The media type
        /// </summary>
        private MediaType _mediaType;

        /// <summary>
        /// The tracks per cylinder
        /// </summary>
        private uint _tracksPerCylinder;

        /// <summary>
        /// The sectors per track
        /// </summary>
        private uint _sectorsPerTrack;

        /// <summary>
        /// The bytes per sector
        /// </summary>
        private uint _bytesPerSector;

        /// <summary>
        /// The size
        /// </summary>
        private long _size;

        #endregion Locals

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeLinuxDiskGeometry" /> class.
        /// </summary>
        /// <param name="mediaType">Type of the media.</param>
        /// <param name="cylinders">The cylinders.</param>
        /// <param name="tracksPerCylinder">The tracks per cylinder.</param>
        /// <param name="sectorsPerTrack">The sectors per track.</param>
        /// <param name="bytesPerSector">The bytes per sector.</param>
        /// <param name="size">The size.</param>
        public NativeLinuxDiskGeometry(MediaType mediaType, long cylinders, uint tracksPerCylinder, uint sectorsPerTrack, uint bytesPerSector, long size)
        {
            // Values are stored exactly as given, with no checks on range or consistency. Zero
            // cylinders, tracks, sectors or sector size are accepted, and size is never recomputed
            // from the other fields, so a caller may pass a size that disagrees with the geometry.
            this._cylinders = cylinders;
            this._bytesPerSector = bytesPerSector;
            this._mediaType = mediaType;
            this._sectorsPerTrack = sectorsPerTrack;
            this._size = size;
            this._tracksPerCylinder = tracksPerCylinder;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets the cylinders.
        /// </summary>
        /// <value>
        /// The cylinders.
        /// </value>
        public long Cylinders
        {
            // Cylinders is a long while the per-cylinder counts are uint, so a product such as
            // cylinders times tracks times sectors times bytes per sector should be computed in
            // long. For example, 1000 cylinders with 255 tracks, 63 sectors and 512 bytes gives
            // 8,225,280,000 bytes, which overflows a 32-bit value.
            get { return this._cylinders; }
        }

        /// <summary>
        /// Gets the type of the media.
        /// </summary>
        /// <value>
        /// The type of the media.
        /// </value>
        public MediaType MediaType
        {
            get { return this._mediaType; }
        }

        /// <summary>
        /// Gets the tracks per cylinder.
        /// </summary>
        /// <value>
        /// The tracks per cylinder.
        /// </value>
        public uint TracksPerCylinder
        {
            get { return this._tracksPerCylinder; }
        }

        /// <summary>
        /// Gets the sectors per track.
        /// </summary>
        /// <value>
        /// The sectors per track.
        /// </value>
        public uint SectorsPerTrack
        {
            get { return this._sectorsPerTrack; }
        }

        /// <summary>
        /// Gets the bytes per sector.
        /// </summary>
        /// <value>
        /// The bytes per sector.
        /// </value>
        public uint BytesPerSector
        {
            get { return this._bytesPerSector; }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public long Size
        {
            // Size returns the value passed in, not a product of the geometry fields, so it can
            // differ from the product of cylinders, tracks, sectors and sector size.
            get { return this._size; }
        }

        #endregion Public Properties
    }
}
