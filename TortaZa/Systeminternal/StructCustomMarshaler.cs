namespace TortaZa.Systeminternal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Copies native records into structs
    /// </summary>
    /// <typeparam name="T">The struct of the record.</typeparam>
    internal static class StructCustomMarshaler<T> where T : struct
    {
        /// <summary>
        /// Copies the native record at a pointer.
        /// </summary>
        /// <param name="pointer">The pointer.</param>
        /// <returns>A copy of the record, or the default for a null pointer.</returns>
        public static T FromNativePtr(IntPtr pointer)
        {
            return pointer == IntPtr.Zero ? default(T) : Marshal.PtrToStructure<T>(pointer);
        }
    }
}
