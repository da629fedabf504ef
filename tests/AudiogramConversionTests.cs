using System;
using System.IO;
using System.Linq;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.Common.Curves;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Points;
using Taltavex.Audiometer.NOAHModule;
using Taltavex.Audiometer.NOAHModule.Format;
using Taltavex.Audiometer.NOAHModule.Services.Interfaces;
using Taltavex.Audiometer.NOAHModule.Utils;
using Unity;
using Xunit;

namespace Taltavex.Tests
{
    public class AudiogramConversionTests
    {
        private readonly IUnityContainer _container = new UnityContainer();

        public AudiogramConversionTests()
        {
            NOAHBootstrapper.RegisterTypes(_container);
        }

        private HIMSAAudiometricStandard Roundtrip(TaltavexAudiometerData data)
        {
            // As the module saves: the audiometer's blob, then HIMSA XML bytes.
            var blob = SerializationUtils.SerializeToByteArray(data);
            var himsa = _container.Resolve<ITaltavexToHimsaConverter>().ConvertTaltavexToHimsa(
                SerializationUtils.DeserializeFromByteArray<TaltavexAudiometerData>(blob));
            return Serialization.DeserializeAudiogramFormat(Serialization.SerializeAudiogramFormat(himsa));
        }

        [Fact]
        public void HimsaAudiogramConvertsToTheAudiometersCurvesAndBack()
        {
            var source = Serialization.DeserializeAudiogramFormat(
                File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Audiogram.xml")));
            var data = _container.Resolve<IHimsaToTaltavexConverter>().ConvertHimsaToTaltavex(source);

            // Tone: the curve with no stimulus and the bone UCL, no valid tone curve, are dropped.
            Assert.Equal(new[] { new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Left), new ToneCurveID(Conduction.Bone, TestType.Threshold, Ear.Right), new ToneCurveID(Conduction.Air, TestType.MCL, Ear.Right) },
                data.ToneData.Curves.Select(c => c.ID));
            var air = data.ToneData.Curves[0];
            Assert.Equal(new[] { OutputType.AirHeadphones, OutputType.AirHeadphones }, new[] { air.PrimaryChannelData.Output, air.SecondaryChannelData.Output });
            Assert.Equal(new[] { Stimulus.Tone, Stimulus.NarrowbandNoise }, new[] { air.PrimaryChannelData.Stimulus, air.SecondaryChannelData.Stimulus });
            Assert.True(air.PrimaryChannelData.IsPulsed);
            Assert.Equal(new[] { "1000 20 True 40 Normal", "4000 90 False 0 NoResponse" },
                air.Points.Select(p => string.Join(" ", p.Frequency, p.StimulusIntensity, p.IsMaskingOn, p.MaskingIntensity, p.Status)));
            Assert.Null(data.ToneData.Curves[1].SecondaryChannelData);
            Assert.Equal(Stimulus.Warble, data.ToneData.Curves[1].PrimaryChannelData.Stimulus);
            Assert.Equal(OutputType.AirInsert, data.ToneData.Curves[2].PrimaryChannelData.Output);

            Assert.Equal(ChannelSide.Left, data.ABLBData.BetterEarChannel);
            Assert.Equal("1000 30 45", string.Join(" ", data.ABLBData.Points[0].Frequency, data.ABLBData.Points[0].BetterEarIntensity, data.ABLBData.Points[0].WorseEarIntensity));

            // SISI and speech: the binaural curves are dropped.
            var sisi = Assert.Single(data.SISIData.Curves);
            Assert.Equal(new SISICurveID(ChannelSide.Left), sisi.ID);
            Assert.Equal("1000 20 1 15 20", string.Join(" ", sisi.Points[0].Frequency, sisi.Points[0].Intensity, sisi.Points[0].ModulationSize, sisi.Points[0].NumberOfAnswers, sisi.Points[0].NumberOfIncrements));
            var speechIds = new[] { new SpeechCurveID(Ear.Left, 0), new SpeechCurveID(Ear.Right, 1), new SpeechCurveID(Ear.Left, 2) };
            Assert.Equal(speechIds, data.SpeechData.Curves.Select(c => c.ID));
            Assert.Equal(new[] { 80M, 92.5M, 70M }, data.SpeechData.Curves.Select(c => c.Points[0].PercentageScore));
            // The singleton converter numbers the other speech curves anew on each conversion.
            Assert.Equal(speechIds, _container.Resolve<IHimsaToTaltavexConverter>().ConvertHimsaToTaltavex(source).SpeechData.Curves.Select(c => c.ID));

            var back = Roundtrip(data);

            Assert.Equal(2, back.ToneThresholdAudiogram.Length);
            var threshold = back.ToneThresholdAudiogram[0];
            Assert.Equal(SignalOutput_Type.AirConductorLeft, threshold.AudMeasurementConditions.StimulusSignalOutput);
            Assert.Equal(SignalOutput_Type.AirConductorRight, threshold.AudMeasurementConditions.MaskingSignalOutput);
            Assert.Equal(AudioMetricMeasurementConditions_TypeStimulusSignalType.NarrowBandNoise, threshold.AudMeasurementConditions.MaskingSignalType);
            Assert.Equal(AudioMetricMeasurementConditions_TypeStimulusPresentationType.PulsedPresentation, threshold.AudMeasurementConditions.StimulusPresentationType);
            Assert.Equal(new[] { "1000 20 True 40 Normal", "4000 90 False 0 NoResponse" },
                threshold.TonePoints.Select(p => string.Join(" ", p.StimulusFrequency, p.StimulusLevel, p.MaskingLevelSpecified, p.MaskingLevel, p.TonePointStatus)));
            Assert.Equal(AudioMetricMeasurementConditions_TypeStimulusPresentationType.StepwiseFrequencyModulated, back.ToneThresholdAudiogram[1].AudMeasurementConditions.StimulusPresentationType);
            Assert.Equal(SignalOutput_Type.InsertPhoneRight, Assert.Single(back.MostComfortableLevel).AudMeasurementConditions.StimulusSignalOutput);
            Assert.Null(back.UncomfortableLevel);

            var ablb = back.AlternateBinauralLoudnessBalanceAudiogram;
            Assert.Equal(new[] { SignalOutput_Type.AirConductorLeft, SignalOutput_Type.AirConductorRight }, new[] { ablb.AudMeasurementConditions.StimulusSignalOutput, ablb.AudMeasurementConditions.MaskingSignalOutput });
            Assert.Equal("1000 30 45", string.Join(" ", ablb.AlternateBinauralLoudnessBalancePoints[0].StimulusFrequency, ablb.AlternateBinauralLoudnessBalancePoints[0].StimulusLevel, ablb.AlternateBinauralLoudnessBalancePoints[0].MaskingLevel));

            var sisiBack = Assert.Single(back.ShortIncrementSensitivityIndex);
            Assert.Equal(AudioMetricMeasurementConditions_TypeStimulusPresentationType.SiSiSignal, sisiBack.AudMeasurementConditions.StimulusPresentationType);
            Assert.Equal("1000 20 15 20", string.Join(" ", sisiBack.ShortIncrementSensitivityIndexPoints[0].StimulusFrequency, sisiBack.ShortIncrementSensitivityIndexPoints[0].StimulusLevel, sisiBack.ShortIncrementSensitivityIndexPoints[0].NumberOfAnswers, sisiBack.ShortIncrementSensitivityIndexPoints[0].NumberOfIncrements));

            // Speech: unaided PB keeps its output, aided PB and the other test go to the free field.
            Assert.Equal(new[] { "AirConductorLeft PhoneticallyBalanced UnAided 80", "FreeFieldRight PhoneticallyBalanced Aided1 92", "FreeFieldLeft MonoSyllabicWords Aided1 70" },
                back.SpeechDiscriminationAudiogram.Select(a => string.Join(" ", a.AudMeasurementConditions.StimulusSignalOutput, a.AudMeasurementConditions.StimulusAuxiliary, a.AudMeasurementConditions.HearingInstrument_1_Condition, a.SpeechDiscriminationPoints[0].ScorePercent)));
        }

        [Fact]
        public void CurvesWithoutPrimaryChannelOrWithUnmappedOutputOrStimulusAreRefused()
        {
            var converter = _container.Resolve<ITaltavexToHimsaConverter>();
            Func<ChannelData, TaltavexAudiometerData> withToneCurve = channel =>
            {
                var data = new TaltavexAudiometerData();
                data.ToneData.Curves.Add(new ToneCurve { ID = new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Left), PrimaryChannelData = channel });
                data.ToneData.Curves[0].Points.Add(new TonePoint { Frequency = 1000, Status = PointStatus.Normal });
                return data;
            };

            Assert.Throws<FormatConversionException>(() => converter.ConvertTaltavexToHimsa(withToneCurve(null)));
            Assert.Throws<InvalidOperationException>(() => converter.ConvertTaltavexToHimsa(withToneCurve(new ChannelData { Stimulus = Stimulus.Tone })));
            Assert.Throws<InvalidOperationException>(() => converter.ConvertTaltavexToHimsa(withToneCurve(new ChannelData { Output = OutputType.Bone, Stimulus = Stimulus.LineInput })));

            var speech = new TaltavexAudiometerData();
            speech.SpeechData.Curves.Add(new SpeechCurve { ID = new SpeechCurveID(Ear.Right, 0) });
            Assert.Throws<FormatConversionException>(() => converter.ConvertTaltavexToHimsa(speech));
        }
    }
}
