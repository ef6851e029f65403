/*
 * Packs a status-or-pointer word and an information word into a value type, and every constructor
 * chains to the two-argument one.
 */
using System;

namespace TortaZa.Systeminternal
{
    internal struct NativeIoStatusBlock
    {
        /// <summary>
        /// Holds either a status code widened to pointer size or a raw pointer, which Status reads
        /// back as a status.
        /// </summary>
        private IntPtr _pointer;
        private IntPtr _information;

        public NativeIoStatusBlock(NtStatusEnum status)
            : this(status, IntPtr.Zero)
        {
        }

        public NativeIoStatusBlock(NtStatusEnum status, IntPtr information)
            : this(new IntPtr((int)status), information)
        {
        }

        public NativeIoStatusBlock(IntPtr pointer)
            : this(pointer, IntPtr.Zero)
        {
        }

        public NativeIoStatusBlock(IntPtr pointer, IntPtr information)
        {
            _pointer = pointer;
            _information = information;
        }

        public NtStatusEnum Status
        {
            // Only the low 32 bits are read back, whether or not the native call sign-extended them.
            get { return unchecked((NtStatusEnum)_pointer.ToInt64()); }
        }
    }
}
