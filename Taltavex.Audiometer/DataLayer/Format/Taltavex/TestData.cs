using System.Collections.Generic;
using System.Xml.Serialization;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.DataLayer.Points;

namespace Taltavex.Audiometer.DataLayer.Format.Taltavex
{
    public class ToneData
    {
        public ToneData()
        {
            Curves = new List<ToneCurve>();
        }

        public List<ToneCurve> Curves { get; set; }
    }

    public class SISIData
    {
        public SISIData()
        {
            Curves = new List<SISICurve>();
        }

        public List<SISICurve> Curves { get; set; }
    }

    public class SpeechData
    {
        public SpeechData()
        {
            Curves = new List<SpeechCurve>();
        }

        public List<SpeechCurve> Curves { get; set; }
    }

    /// <summary>
    /// Loudness balance: one channel setting played to both ears, the better ear first.
    /// </summary>
    public class ABLBData
    {
        public ABLBData()
        {
            Points = new List<ABLBPoint>();
        }

        public ChannelData BothChannelsData { get; set; }
        public List<ABLBPoint> Points { get; set; }
        public ChannelSide BetterEarChannel { get; set; }

        /// <summary>
        /// Leaves the better ear out of the XML while it is unset (zero, no ChannelSide value).
        /// </summary>
        [XmlIgnore]
        public bool BetterEarChannelSpecified { get { return BetterEarChannel != 0; } }
    }

    /// <summary>
    /// Data from the device. No member is stored in this version.
    /// </summary>
    public class DeviceData
    {
    }
}
