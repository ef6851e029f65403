namespace TortaZa.Systeminternal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A partition table, to match libparted's <a href="http://www.gnu.org/software/parted/api/struct__PedDisk.html">PedDisk</a>
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct NativeLinuxPedDisk
    {
        /// <summary>
        /// Type alignment
        /// </summary>
        public enum Alignment
        {
            /// <summary>
            /// None
            /// </summary>
            ALIGNMENT_NONE = 2,

            /// <summary>
            /// Cylinder
            /// </summary>
            ALIGNMENT_CYLINDER = 3,

            /// <summary>
            /// Minimal
            /// </summary>
            ALIGNMENT_MINIMAL = 4,

            /// <summary>
            /// Optimal
            /// </summary>
            ALIGNMENT_OPTIMAL = 5,
        }

        /// <summary>
        /// Disk flags
        /// </summary>
        public enum PedDiskFlag
        {
            /// <summary>
            /// The first flag
            /// </summary>
            PED_DISK_CYLINDER_ALIGNMENT = 1
        }

        // ReSharper disable NotAccessedField.Local

        #region Private Consts

        /// <summary>
        /// The ped disk first flag
        /// </summary>
        private const PedDiskFlag PED_DISK_FIRST_FLAG = PedDiskFlag.PED_DISK_CYLINDER_ALIGNMENT;

        /// <summary>
        /// The ped disk last flag
        /// </summary>
        private const PedDiskFlag PED_DISK_LAST_FLAG = PedDiskFlag.PED_DISK_CYLINDER_ALIGNMENT;

        #endregion Private Consts

        #region Locals

        /// <summary>
        /// The dev
        /// </summary>
        private IntPtr dev;

        /// <summary>
        /// The type
        /// </summary>
        private IntPtr type;

        /// <summary>
        /// The block_sizes
        /// </summary>
        private IntPtr block_sizes;

        /// <summary>
        /// The part_list
        /// </summary>
        private IntPtr part_list;

        /// <summary>
        /// The disk specific
        /// </summary>
        private IntPtr disk_specific;

        /// <summary>
        /// The needs_clobber
        /// </summary>
        private int needs_clobber;

        /// <summary>
        /// The update_mode
        /// </summary>
        private int update_mode;

        #endregion Locals

        #region Public Properties

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public NativeLinuxPedDevice Device
        {
            // The dev field holds a native pointer owned by libparted, so each read marshals a
            // fresh copy of the device record rather than a live view. Changes made to the
            // returned struct are not written back to native memory, and a disk whose native
            // memory has been freed must not be read through this property. The field order above
            // must stay in step with the native record, since the sequential layout fixes each
            // offset and this pointer is found by position.
            get { return StructCustomMarshaler<NativeLinuxPedDevice>.FromNativePtr(this.dev); }
        }

        #endregion Public Properties
    }
}
