using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.Common.Commands;
using Taltavex.Audiometer.Common.Curves;
using Taltavex.Audiometer.Common.Points;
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
        public void CommandIdsAreEqualByValueAndFindEachOtherInASet()
        {
            var tone = new CommonCommandID(CommonCommandName.SwitchAudiometryTone);
            var commands = new HashSet<CommandID>
            {
                new ChannelCommandID(ChannelCommandName.StartPlaying, ChannelTarget.Left),
                tone,
                new DoubleCommandID(tone, new ChannelCommandID(ChannelCommandName.StopPlaying, ChannelTarget.Right)),
            };

            Assert.True(commands.Contains(new ChannelCommandID(ChannelCommandName.StartPlaying, ChannelTarget.Left)));
            Assert.True(commands.Contains(new CommonCommandID(CommonCommandName.SwitchAudiometryTone)));
            Assert.True(commands.Contains(new DoubleCommandID(new CommonCommandID(CommonCommandName.SwitchAudiometryTone),
                new ChannelCommandID(ChannelCommandName.StopPlaying, ChannelTarget.Right))));
            Assert.False(commands.Contains(new ChannelCommandID(ChannelCommandName.StartPlaying, ChannelTarget.Right)));
        }

        [Fact]
        public void BekesyPointIdsTravelThroughXmlAsPointIds()
        {
            var serializer = new XmlSerializer(typeof(PointID));
            var point = new BekesyPointID(new BekesyCurveID(Conduction.Air, TestType.Threshold, Ear.Left), PointStatus.NoResponse, true);
            var xml = new StringWriter();

            serializer.Serialize(xml, point);

            Assert.Equal<PointID>(point, (PointID)serializer.Deserialize(new StringReader(xml.ToString())));
        }

        [Fact]
        public void HearingLossScoresFollowTheTable()
        {
            Assert.Equal(1.8m, Dictionaries.HearingLossScoreTable[25][500]);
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
