using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using MxDefragModule;
using MxTrayPlugIn;

    internal partial class Module1
    {
        [DllImport("libc", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* @new(UInt32 p0);

        [DllImport("libc", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void delete(void* p0);

        /// <summary>
        /// Replaces the report held at offset 4 of the wrapper. If the analysis returns null, the
        /// old report is freed and the slot stays null.
        /// </summary>
        internal static unsafe void Analyze(MxDefragModuleWrapper* t)
        {
            Helper* result;
            Helper* ay;
            List<Result> az;
            IEnumerable<Result> sr;
            MxFragmentation m;
            // The wrapper keeps its report pointer at byte offset 4; both analyze methods read and
            // write this slot.
            Helper** slot = (Helper**)((byte*)t + 4);
            if (*slot != null)
            {
                delete(*slot);
                *slot = null;
            }
            m = new MxFragmentation();
            sr = m.Analyze();

            if (null != sr)
            {
                az = new List<Result>(sr);
                // Allocates 12 bytes for the native report, whose int field at offset 8 is cleared
                // below whenever results exist.
                ay = (Helper*)@new(12);
                try
                {
                    if (null != ay)
                    {
                        result = bo(ay, az, m);
                    }
                    else
                    {
                        result = null;
                    }
                }
                catch
                {
                    if (null != ay) delete((void*)ay);
                    throw;
                }
                // When the allocation fails, result is null and this write dereferences null if
                // results exist.
                if (az.Count > 0)
                {
                    *(int*)((byte*)result + 8) = 0;
                }
                *slot = result;
            }
        }

        /// <summary>
        /// Unlike Analyze, a null result becomes an empty list, so the slot always gets a fresh
        /// report unless allocation fails.
        /// </summary>
        internal static unsafe void AnalyzeSystemDrive(MxDefragModuleWrapper* t)
        {
            Helper* result;
            Helper* ay;
            List<Result> az;
            IEnumerable<Result> sr;
            MxFragmentation m;
            m = new MxFragmentation();
            sr = m.AnalyzeSystemDrive();

            if (null != sr)
            {
                az = new List<Result>(sr);
            }
            else
            {
                az = new List<Result>();
            }
            Helper** slot = (Helper**)((byte*)t + 4);
            if (*slot != null)
            {
                delete(*slot);
                *slot = null;
            }
            ay = (Helper*)@new(12);
            try
            {
                if (null != ay)
                {
                    result = bo(ay, az, m);
                }
                else
                {
                    result = null;
                }
            }
            catch
            {
                if (null != ay) delete((void*)ay);
                throw;
            }
            if (az.Count > 0)
            {
                *(int*)((byte*)result + 8) = 0;
            }
            *slot = result;
        }

        internal static unsafe void DefragSystemDrive(MxDefragModuleWrapper* t)
        {
            MxFragmentation m = new MxFragmentation();
            m.DefragSystemDrive();
        }
    }
