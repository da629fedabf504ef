using System;

namespace Taltavex.Audiometer.NOAHModule.Services.Interfaces
{
    /// <summary>
    /// Exception fired when HIMSA module cannot make conversions between internal Taltavex format and HIMSA format.
    /// </summary>
    public class FormatConversionException : Exception
    {
        /// <summary>
        /// Carries only a message, and the converter throws it when a curve has no primary channel
        /// data.
        /// </summary>
        public FormatConversionException(string message) : base(message)
        {
        }
    }
}
