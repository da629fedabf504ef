namespace Taltavex.Audiometer.DataLayer.Format.Taltavex
{
    /// <summary>
    /// One measurement of the audiometer: tone, ABLB, SISI and speech tests and the device data.
    /// A new instance is an empty measurement.
    /// </summary>
    public class TaltavexAudiometerData
    {
        public TaltavexAudiometerData()
        {
            ToneData = new ToneData();
            ABLBData = new ABLBData();
            SISIData = new SISIData();
            SpeechData = new SpeechData();
            DeviceData = new DeviceData();
        }

        public ToneData ToneData { get; set; }
        public ABLBData ABLBData { get; set; }
        public SISIData SISIData { get; set; }
        public SpeechData SpeechData { get; set; }
        public DeviceData DeviceData { get; set; }
    }
}
