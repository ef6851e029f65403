namespace MxTrayPlugIn
{
    /// <summary>
    /// One line of the report.
    /// </summary>
    public class Result
    {
        public Result(string drive, int fragmentation)
        {
            Drive = drive;
            Fragmentation = fragmentation;
        }

        /// <summary>
        /// The drive analyzed.
        /// </summary>
        public string Drive { get; }

        /// <summary>
        /// e4defrag's fragmentation score.
        /// </summary>
        public int Fragmentation { get; }
    }
}
