using Taltavex.Audiometer.DataLayer.Format.Taltavex;

namespace Taltavex.Audiometer.NOAHModule.Format
{
    /// <summary>
    /// Container for Taltavex data to be stored in NOAH. Not used in this Module version.
    /// </summary>
    public class TaltavexPrivateData
    {
        /// <summary>
        /// Gets and sets data from the device.
        /// </summary>
        public DeviceData DeviceData { get; set; }
    }
}
