using System;

namespace TortaZa
{
    /// <summary> 
    /// Exception thrown by MxDrive 
    /// </summary>
    public class DrivePackageException : Exception
    {
        DrivePackageStatus _exceptionCause;

        /// <summary> 
        /// Constructor that takes a reason, and an inner exception.
        /// </summary>
        public DrivePackageException(DrivePackageStatus status, Exception innerException)
            : base(string.Empty, innerException)
        {
            // The cause is set only here, so Message always reflects it.
            _exceptionCause = status;
        }

        /// <summary> 
        /// Constructor that just specifies the reason.
        /// </summary>
        public DrivePackageException(DrivePackageStatus status)
            : this(status, null)
        {
        }

        /// <summary> 
        /// Gets the exception type 
        /// </summary>
        /// <value>
        /// The exception type
        /// </value>
        public DrivePackageStatus ExceptionCause
        {
            get { return _exceptionCause; }
        }

        /// <summary> 
        /// Overridden message.
        /// </summary>
        public override string Message
        {
            get
            {
                // Built again on each read from the stored cause, so the empty string passed to
                // the base constructor is never what callers see.
                return GetMessage(_exceptionCause);
            }
        }

        /// <summary>
        /// Gets text corresponding to the cause (status)
        /// </summary>
        /// <param name="status">The cause of the exception.</param>
        /// <returns>The message text for the cause.</returns>
        private string GetMessage(DrivePackageStatus status)
        {
            string retMessage = string.Empty;
            // Only these two causes have localized text; a new case here needs a matching resource
            // entry.
            switch (status)
            {
                case DrivePackageStatus.FileReadError:
                    retMessage = global::TortaZa.Properties.Resources.FileReadError;
                    break;

                case DrivePackageStatus.ReadImageHeaderError:
                    retMessage = global::TortaZa.Properties.Resources.ReadImageHeaderError;
                    break;

                // Fall back on returning the name of the status
                default:
                    // Any other cause shows its enum name, and a value outside the enum shows as
                    // its number.
                    retMessage = status.ToString();
                    break;
            }

            return retMessage;
        }
    }
}
