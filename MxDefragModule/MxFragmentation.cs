using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

using MxTrayPlugIn;

namespace MxDefragModule
{
    /// <summary>
    /// Analyzes and defragments drives with e4defrag.
    /// </summary>
    public class MxFragmentation
    {
        /// <summary>
        /// The system drive: $SystemDrive, else /.
        /// </summary>
        private static string SystemDrive
        {
            get { return Environment.GetEnvironmentVariable("SystemDrive") ?? "/"; }
        }

        /// <summary>
        /// Analyzes each fixed drive that is ready; null when none gives a score.
        /// </summary>
        public IEnumerable<Result> Analyze()
        {
            List<Result> results = new List<Result>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Fixed && drive.IsReady)
                {
                    Result result = AnalyzeDrive(drive.RootDirectory.FullName);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
            }
            return results.Count > 0 ? results : null;
        }

        /// <summary>
        /// Analyzes the system drive; null when e4defrag gives no score.
        /// </summary>
        public IEnumerable<Result> AnalyzeSystemDrive()
        {
            Result result = AnalyzeDrive(SystemDrive);
            return result != null ? new[] { result } : null;
        }

        /// <summary>
        /// Defragments the system drive, writing e4defrag's report to Console.Out.
        /// </summary>
        public void DefragSystemDrive()
        {
            Console.Out.Write(RunE4defrag(SystemDrive));
        }

        /// <summary>
        /// Runs e4defrag -c on a drive and reads its fragmentation score.
        /// </summary>
        private static Result AnalyzeDrive(string drive)
        {
            Match score = Regex.Match(RunE4defrag("-c", drive), @"Fragmentation score\s+(\d+)");
            return score.Success ? new Result(drive, int.Parse(score.Groups[1].Value)) : null;
        }

        /// <summary>
        /// Runs e4defrag with the given arguments and returns its standard output.
        /// </summary>
        private static string RunE4defrag(params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("e4defrag", arguments);
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
