using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using MxDefragModule;
using MxTrayPlugIn;

    /// <summary>
    /// The native report that Module1 allocates with 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal struct Helper
    {
        /// <summary>
        /// A GCHandle of the results list.
        /// </summary>
        [FieldOffset(0)]
        public IntPtr Results;

        /// <summary>
        /// The index of the current result, -1 for none.
        /// </summary>
        [FieldOffset(8)]
        public int Index;
    }

    internal partial class Module1
    {
        /// <summary>
        /// Helper's constructor: holds the results and leaves no current result.
        /// </summary>
        internal static unsafe Helper* InitHelper(Helper* report, List<Result> results, MxFragmentation m)
        {
            report->Results = GCHandle.ToIntPtr(GCHandle.Alloc(results));
            report->Index = -1;
            return report;
        }
    }
