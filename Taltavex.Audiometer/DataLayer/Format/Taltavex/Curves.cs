using System.Collections.Generic;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.Common.Curves;
using Taltavex.Audiometer.DataLayer.Points;

namespace Taltavex.Audiometer.DataLayer.Format.Taltavex
{
    /// <summary>
    /// Output, stimulus and pulsing of one channel. The secondary channel of a curve is its
    /// masking.
    /// </summary>
    public class ChannelData
    {
        public OutputType Output { get; set; }
        public Stimulus Stimulus { get; set; }
        public bool IsPulsed { get; set; }
    }

    public class ToneCurve
    {
        public ToneCurve()
        {
            Points = new List<TonePoint>();
        }

        public ToneCurveID ID { get; set; }
        public ChannelData PrimaryChannelData { get; set; }
        public ChannelData SecondaryChannelData { get; set; }
        public List<TonePoint> Points { get; set; }
    }

    public class SISICurve
    {
        public SISICurve()
        {
            Points = new List<SISIPoint>();
        }

        public SISICurveID ID { get; set; }
        public ChannelData PrimaryChannelData { get; set; }
        public List<SISIPoint> Points { get; set; }
    }

    public class SpeechCurve
    {
        public SpeechCurve()
        {
            Points = new List<SpeechPoint>();
        }

        public SpeechCurveID ID { get; set; }
        public ChannelData PrimaryChannelData { get; set; }
        public ChannelData SecondaryChannelData { get; set; }
        public List<SpeechPoint> Points { get; set; }
    }
}
