/*
 * Runs fragmentation analysis or defragmentation through MxFragmentation and passes analysis
 * results to native code as a Helper block allocated with libc malloc. Each analysis method frees
 * the block held in the wrapper's slot, builds a new one through InitHelper and stores its pointer
 * back in that slot, so the slot owns at most one block at a time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

using MxDefragModule;
using MxTrayPlugIn;

    internal partial class Module1
    {
        /// <summary>
        /// Maps to libc malloc, so the block is unmanaged memory that the garbage collector never
        /// frees.
        /// </summary>
        [DllImport("libc", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* @new(UInt32 size);

        [DllImport("libc", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void delete(void* pointer);

        internal static unsafe void Analyze(MxDefragModuleWrapper* wrapper)
        {
            Helper* result;
            Helper* report;
            List<Result> results;
            IEnumerable<Result> analysis;
            MxFragmentation m;
            // The report pointer lives 4 bytes into the wrapper and is read and written there as a
            // Helper* slot.
            Helper** slot = (Helper**)((byte*)wrapper + 4);
            // The old report is freed before the new analysis starts, so if Analyze returns null
            // or throws, the slot is left null.
            if (*slot != null)
            {
                delete(*slot);
                *slot = null;
            }
            m = new MxFragmentation();
            analysis = m.Analyze();

            if (null != analysis)
            {
                results = new List<Result>(analysis);
                // Allocates 12 bytes for the native report, whose Index is cleared
                // below whenever results exist.
                report = (Helper*)@new(12);
                try
                {
                    if (null != report)
                    {
                        result = InitHelper(report, results, m);
                    }
                    else
                    {
                        result = null;
                    }
                }
                catch
                {
                    // If InitHelper throws, the new block is freed before rethrowing so it does
                    // not leak.
                    if (null != report) delete(report);
                    throw;
                }
                if (results.Count > 0)
                {
                    result->Index = 0;
                }
                *slot = result;
            }
        }

        internal static unsafe void AnalyzeSystemDrive(MxDefragModuleWrapper* wrapper)
        {
            Helper* result;
            Helper* report;
            List<Result> results;
            IEnumerable<Result> analysis;
            MxFragmentation m;
            m = new MxFragmentation();
            analysis = m.AnalyzeSystemDrive();

            if (null != analysis)
            {
                results = new List<Result>(analysis);
            }
            else
            {
                // A null analysis becomes an empty list, so a report is still built and the slot
                // is always replaced.
                results = new List<Result>();
            }
            // Unlike Analyze, the old report is freed only after the analysis has finished, so an
            // exception from AnalyzeSystemDrive leaves the previous report in place.
            Helper** slot = (Helper**)((byte*)wrapper + 4);
            if (*slot != null)
            {
                delete(*slot);
                *slot = null;
            }
            report = (Helper*)@new(12);
            try
            {
                if (null != report)
                {
                    result = InitHelper(report, results, m);
                }
                else
                {
                    result = null;
                }
            }
            catch
            {
                if (null != report) delete(report);
                throw;
            }
            if (results.Count > 0)
            {
                result->Index = 0;
            }
            *slot = result;
        }

        internal static unsafe void DefragSystemDrive(MxDefragModuleWrapper* wrapper)
        {
            // Defragmentation leaves the wrapper's report slot untouched.
            MxFragmentation m = new MxFragmentation();
            m.DefragSystemDrive();
        }
    }
