using System.Collections.Generic;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.Common.Curves;
using Xunit;

namespace Taltavex.Tests
{
    public class AudiometerCommonTests
    {
        [Fact]
        public void OnlyAirTestsAndBoneOrFreeFieldThresholdsAreToneCurves()
        {
            Assert.True(ToneTests.IsValidToneCurve(new ToneCurveID(Conduction.Air, TestType.UCL, Ear.Left)));
            Assert.True(ToneTests.IsValidToneCurve(new ToneCurveID(Conduction.FreeField, TestType.Threshold, Ear.Binaural)));
            Assert.False(ToneTests.IsValidToneCurve(new ToneCurveID(Conduction.Bone, TestType.MCL, Ear.Right)));
            Assert.False(ToneTests.IsValidToneCurve(new ToneCurveID(Conduction.FreeField, TestType.UCL, Ear.Left)));
        }

        [Fact]
        public void CurveIdsAreEqualByValueAndFindEachOtherInADictionary()
        {
            var curves = new Dictionary<CurveID, string>
            {
                { new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Left), "air left" },
                { new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Right), "air right" },
                { new SpeechCurveID(Ear.Left, 1), "speech left" },
                { new SpeechCurveID(Ear.Right, 1), "speech right" },
                { new SISICurveID(ChannelSide.Left), "sisi left" },
            };

            Assert.Equal("air right", curves[new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Right)]);
            Assert.Equal("speech right", curves[new SpeechCurveID(Ear.Right, 1)]);
            Assert.Equal("sisi left", curves[new SISICurveID(ChannelSide.Left)]);
            Assert.False(curves.ContainsKey(new SISICurveID(ChannelSide.Right)));
            Assert.NotEqual<CurveID>(new ToneCurveID(Conduction.Bone, TestType.Threshold, Ear.Left), new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Left));
        }

        [Fact]
        public void FrequencySetsFollowTheOutputsLimits()
        {
            Assert.Equal(new[] { 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 }, FrequencySets.GetAllFrequencies(OutputType.Bone));
            Assert.Equal(19, FrequencySets.GetAllFrequencies(OutputType.AirHighFrequency).Length);
            Assert.Equal(new[] { 8000, 9000, 10000, 11200, 12500, 14000, 16000, 18000, 20000 }, FrequencySets.GetAllFrequencies(FrequencyRange.High));
            Assert.Equal(FrequencyRange.High, FrequencySets.GetDefaultRange(OutputType.AirHighFrequency));
            Assert.Equal(FrequencyRange.Standard, FrequencySets.GetDefaultRange(OutputType.AirInsert));
            Assert.True(FrequencySets.IsOctaveFrequency(4000));
            Assert.False(FrequencySets.IsOctaveFrequency(3000));
        }
    }
}
