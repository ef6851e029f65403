namespace TortaZa.Systeminternal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A device, to match libparted's PedDevice from next through bios_geom
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct NativeLinuxPedDevice
    {
        // ReSharper disable NotAccessedField.Local

        #region Locals

        /// <summary>
        /// The next
        /// </summary>
        private IntPtr next;

        /// <summary>
        /// The model
        /// </summary>
        private string model;

        /// <summary>
        /// The path
        /// </summary>
        private string path;

        /// <summary>
        /// The type
        /// </summary>
        private int type;

        /// <summary>
        /// The sector_size
        /// </summary>
        private long sector_size;

        /// <summary>
        /// The phys_sector_size
        /// </summary>
        private long phys_sector_size;

        /// <summary>
        /// The length
        /// </summary>
        private long length;

        /// <summary>
        /// The open_count
        /// </summary>
        private int open_count;

        /// <summary>
        /// The read_only
        /// </summary>
        private int read_only;

        /// <summary>
        /// The external_mode
        /// </summary>
        private int external_mode;

        /// <summary>
        /// The dirty
        /// </summary>
        private int dirty;

        /// <summary>
        /// The boot_dirty
        /// </summary>
        private int boot_dirty;

        /// <summary>
        /// The hw_geom cylinders
        /// </summary>
        private int hw_geom_cylinders;

        /// <summary>
        /// The hw_geom heads
        /// </summary>
        private int hw_geom_heads;

        /// <summary>
        /// The hw_geom sectors
        /// </summary>
        private int hw_geom_sectors;

        /// <summary>
        /// The bios_geom cylinders
        /// </summary>
        private int bios_geom_cylinders;

        /// <summary>
        /// The bios_geom heads
        /// </summary>
        private int bios_geom_heads;

        /// <summary>
        /// The bios_geom sectors
        /// </summary>
        private int bios_geom_sectors;

        #endregion Locals

        #region Public Properties

        /// <summary>
        /// Gets the model.
        /// </summary>
        public string Model
        {
            get { return this.model; }
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        public string Path
        {
            get { return this.path; }
        }

        /// <summary>
        /// Gets the sector size.
        /// </summary>
        public long SectorSize
        {
            get { return this.sector_size; }
        }

        /// <summary>
        /// Gets the length, in sectors.
        /// </summary>
        public long Length
        {
            get { return this.length; }
        }

        /// <summary>
        /// Gets the BIOS geometry's cylinders.
        /// </summary>
        public int Cylinders
        {
            get { return this.bios_geom_cylinders; }
        }

        /// <summary>
        /// Gets the BIOS geometry's heads.
        /// </summary>
        public int Heads
        {
            get { return this.bios_geom_heads; }
        }

        /// <summary>
        /// Gets the BIOS geometry's sectors.
        /// </summary>
        public int Sectors
        {
            get { return this.bios_geom_sectors; }
        }

        #endregion Public Properties
    }
}
