/*
 * Converts a HIMSA audiometric record into a TaltavexAudiometerData by building the tone, ABLB,
 * SISI and speech sections separately, plus a default device section. Each curve's measurement
 * conditions are mapped into channel data and a curve ID, and a curve whose output, stimulus, ear
 * or points cannot be mapped is dropped instead of raising an error. Ear and output type are taken
 * from the name of the SignalOutput_Type enum value, by its suffix and prefix. Speech curve
 * numbering comes from a counter field that is reset at the start of each speech conversion, so
 * calls on one instance share that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.Common.Curves;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Points;
using Taltavex.Audiometer.NOAHModule.Format;
using Taltavex.Audiometer.NOAHModule.Services.Interfaces;

namespace Taltavex.Audiometer.NOAHModule.Services.Implementation
{
    public class HimsaToTaltavexConverter : IHimsaToTaltavexConverter
    {
        /// <summary>
        /// Speech types 1 and 2 are taken by phonetically balanced unaided and aided curves, so
        /// numbering for any other speech curve starts here.
        /// </summary>
        private const int curveOtherNumDefault = 3;

        /// <summary>
        /// Next type number to hand out to an "other" speech curve. It is reset in GetSpeechData
        /// and advanced in ConstructSpeechCurve.
        /// </summary>
        private int curveOtherNum = curveOtherNumDefault;

        /// <summary>
        /// GetToneData and GetDeviceData take the whole record, and the other getters take one
        /// sub-section each. Each getter returns an empty container when its sub-section is null,
        /// but source itself is dereferenced directly.
        /// </summary>
        public TaltavexAudiometerData ConvertHimsaToTaltavex(HIMSAAudiometricStandard source)
        {
            return new TaltavexAudiometerData
                       {
                           ToneData = GetToneData(source),
                           ABLBData = GetABLBData(source.AlternateBinauralLoudnessBalanceAudiogram),
                           SISIData = GetSISIData(source.ShortIncrementSensitivityIndex),
                           SpeechData = GetSpeechData(source.SpeechDiscriminationAudiogram),
                           DeviceData = GetDeviceData(source)
                       };
        }

        /// <summary>
        /// Threshold, MCL and UCL curves are appended in that order, and a null array skips its
        /// group. The filter drops curves that ConstructToneCurve returned as null and IDs that
        /// ToneTests.IsValidToneCurve rejects.
        /// </summary>
        private ToneData GetToneData(HIMSAAudiometricStandard source)
        {
            var toneData = new ToneData();

            if (source.ToneThresholdAudiogram != null)
            {
                toneData.Curves.AddRange(
                    source.ToneThresholdAudiogram.Select(a => ConstructToneCurve(a, TestType.Threshold)).Where(
                        c => c != null && ToneTests.IsValidToneCurve(c.ID)));
            }

            if (source.MostComfortableLevel != null)
            {
                toneData.Curves.AddRange(
                    source.MostComfortableLevel.Select(a => ConstructToneCurve(a, TestType.MCL)).Where(
                        c => c != null && ToneTests.IsValidToneCurve(c.ID)));
            }

            if (source.UncomfortableLevel != null)
            {
                toneData.Curves.AddRange(
                    source.UncomfortableLevel.Select(a => ConstructToneCurve(a, TestType.UCL)).
                        Where(c => c != null && ToneTests.IsValidToneCurve(c.ID)));
            }

            return toneData;
        }

        /// <summary>
        /// The section is filled only when both a primary channel and a left or right better ear
        /// can be resolved. Otherwise the new ABLBData is returned with its default values.
        /// </summary>
        private ABLBData GetABLBData(HIMSAAudiometricStandardAlternateBinauralLoudnessBalanceAudiogram source)
        {
            var result = new ABLBData();

            if (source != null)
            {
                var sourceChannelData = GetChannelData(source.AudMeasurementConditions, ChannelPriority.Primary);
                var sourceChannelSide = GetBetterEarSide(source.AudMeasurementConditions);

                if (sourceChannelData != null && sourceChannelSide != null)
                {
                    result.BothChannelsData = sourceChannelData;
                    // Each ABLB point is read from the tone-point type. GetABLBPoint shows how its
                    // fields are reused.
                    result.Points = source.AlternateBinauralLoudnessBalancePoints.Select(p => GetABLBPoint(p)).ToList();
                    result.BetterEarChannel = sourceChannelSide.Value;
                }
            }
            return result;
        }

        private SpeechData GetSpeechData(HIMSAAudiometricStandardSpeechDiscriminationAudiogram[] source)
        {
            var result = new SpeechData();

            if (source != null)
            {
                // The reset makes numbering for this record start at 3 whatever earlier calls on
                // this instance did. For example, three non-PB curves get types 3, 4 and 5.
                curveOtherNum = curveOtherNumDefault;
                // Select is lazy, but AddRange enumerates it at once. The counter therefore
                // advances here, in source order.
                result.Curves.AddRange(source.Select(c => ConstructSpeechCurve(c)).Where(c => c != null));
            }
            
            return result;
        }

        private SISIData GetSISIData(HIMSAAudiometricStandardShortIncrementSensitivityIndex[] source)
        {
            var result = new SISIData();

            if (source != null)
            {
                // SISI entries that ConstructSISICurve rejects come back as null and are filtered
                // out.
                result.Curves.AddRange(source.Select(c => ConstructSISICurve(c)).Where(c => c != null));
            }

            return result;
        }

        private DeviceData GetDeviceData(HIMSAAudiometricStandard source)
        {
            return new DeviceData();
        }

        /// <summary>
        /// source is dynamic, so TonePoints and AudMeasurementConditions are resolved at run time.
        /// This lets one method serve the three array element types passed from GetToneData.
        /// </summary>
        private ToneCurve ConstructToneCurve(dynamic source, TestType testType)
        {
            TonePoints_Type[] points = source.TonePoints;

            var id = GetToneCurveID(source.AudMeasurementConditions, testType);
            var channel1Data = GetChannelData(source.AudMeasurementConditions, ChannelPriority.Primary);
            var channel2Data = GetChannelData(source.AudMeasurementConditions, ChannelPriority.Secondary);

            // The secondary (masking) channel may be null. Only a primary channel, a curve ID and
            // at least one point are required.
            if (channel1Data == null || id == null || points == null || points.Length == 0)
            {
                return null;
            }

            return new ToneCurve
                       {
                           ID = GetToneCurveID(source.AudMeasurementConditions, testType),
                           PrimaryChannelData = channel1Data,
                           SecondaryChannelData = channel2Data,
                           Points = points.Select(p => GetTonePoint(p)).ToList()
                       };
        }

        /// <summary>
        /// A SISI curve needs a primary channel, a left or right ear (GetSISICurveID rejects
        /// binaural) and at least one point.
        /// </summary>
        private SISICurve ConstructSISICurve(HIMSAAudiometricStandardShortIncrementSensitivityIndex source)
        {
            var channel1Data = GetChannelData(source.AudMeasurementConditions, ChannelPriority.Primary);
            var id = GetSISICurveID(source.AudMeasurementConditions);
            var points = source.ShortIncrementSensitivityIndexPoints;

            if (channel1Data == null || id == null || points == null || points.Length == 0)
            {
                return null;
            }

            return new SISICurve
                       {
                           PrimaryChannelData = channel1Data,
                           ID = GetSISICurveID(source.AudMeasurementConditions),
                           Points = points.Select(p => GetSISIPoint(p)).ToList()
                       };
        }

        private SpeechCurve ConstructSpeechCurve(HIMSAAudiometricStandardSpeechDiscriminationAudiogram source)
        {
            var channel1Data = GetChannelData(source.AudMeasurementConditions, ChannelPriority.Primary);
            // Type 1 is used here only to test that the ear is left or right. The real ID is built
            // below with the chosen type.
            var id = GetSpeechCurveID(source.AudMeasurementConditions, 1);
            var points = source.SpeechDiscriminationPoints;

            if (channel1Data == null || id == null || points == null || points.Length == 0)
            {
                return null;
            }

            var type = 1;
            
            // PB unaided maps to type 1, PB Aided1 maps to type 2, and anything else, including PB
            // with other aid conditions, takes the next counter value.
            if (source.AudMeasurementConditions.StimulusAuxiliary == AuxiliaryParameter_Type.PhoneticallyBalanced && 
                source.AudMeasurementConditions.HearingInstrument_1_Condition == HearingInstrumentCondition_Type.UnAided)
            {
                type = 1;
            }
            else if (source.AudMeasurementConditions.StimulusAuxiliary == AuxiliaryParameter_Type.PhoneticallyBalanced && 
                source.AudMeasurementConditions.HearingInstrument_1_Condition == HearingInstrumentCondition_Type.Aided1)
            {
                type = 2;
            }
            else
            {
                // This is a post-increment. The first "other" curve gets 3 and leaves the counter
                // at 4.
                type = curveOtherNum++;
            }

            return new SpeechCurve
                       {
                           PrimaryChannelData = channel1Data,
                           ID = GetSpeechCurveID(source.AudMeasurementConditions, type),
                           Points = points.Select(p => GetSpeechPoint(p)).ToList()
                       };
        }

        /// <summary>
        /// Decimal.Parse uses the current culture and throws on a non-numeric frequency string.
        /// Masking counts as on whenever MaskingLevelSpecified is set.
        /// </summary>
        private TonePoint GetTonePoint(TonePoints_Type source)
        {
            return new TonePoint
                       {
                           Frequency = Decimal.Parse(source.StimulusFrequency),
                           StimulusIntensity = source.StimulusLevel,
                           IsMaskingOn = source.MaskingLevelSpecified,
                           MaskingIntensity = source.MaskingLevel,
                           Status = GetPointStatus(source.TonePointStatus)
                       };
        }

        /// <summary>
        /// ABLB reuses the tone-point type. StimulusLevel carries the better-ear intensity and
        /// MaskingLevel the worse-ear intensity.
        /// </summary>
        private ABLBPoint GetABLBPoint(TonePoints_Type source)
        {
            return new ABLBPoint
                       {
                           BetterEarIntensity = source.StimulusLevel,
                           WorseEarIntensity = source.MaskingLevel,
                           Frequency = Decimal.Parse(source.StimulusFrequency)
                       };
        }

        /// <summary>
        /// Scaling the percentage by 10 over 1000 words keeps one decimal place, so 87.5 becomes
        /// 875 of 1000. The int cast truncates, so 87.56 also gives 875.
        /// </summary>
        private SpeechPoint GetSpeechPoint(SpeechScorePoint_Type source)
        {
            return new SpeechPoint
            {
                NumberOfCorrectResponses = (int)(source.ScorePercent * 10),
                NumberOfWords = 1000,
                StimulusIntensity = source.StimulusLevel,
            };
        }

        /// <summary>
        /// Int32.Parse throws if either count string is not an integer.
        /// </summary>
        private SISIPoint GetSISIPoint(ShortIncrementSensitivityIndexPoint source)
        {
            return new SISIPoint
                      {
                          Intensity = source.StimulusLevel,
                          Frequency = Decimal.Parse(source.StimulusFrequency),
                          ModulationSize = source.ModulationSize,
                          NumberOfAnswers = Int32.Parse(source.NumberOfAnswers),
                          NumberOfIncrements = Int32.Parse(source.NumberOfIncrements)
                      };
        }

        /// <summary>
        /// The better ear is the ear of the stimulus output. A binaural or unrecognised output
        /// gives null, which leaves the ABLB section empty.
        /// </summary>
        private ChannelSide? GetBetterEarSide(AudioMetricMeasurementConditions_Type conditions)
        {
            var ear = GetEar(conditions.StimulusSignalOutput);
            if (ear == null || ear.Value == Ear.Binaural)
            {
                return null;
            }
            return ear.Value.ToChannelSide();
        }

        /// <summary>
        /// Returns null when the output name has no known prefix or no known ear suffix.
        /// </summary>
        private ToneCurveID GetToneCurveID(AudioMetricMeasurementConditions_Type conditions, TestType testType)
        {
            var outputType = GetOutputType(conditions.StimulusSignalOutput);

            if (outputType == null)
            {
                return null;
            }

            var conduction = outputType.Value.ToConduction();
            var ear = GetEar(conditions.StimulusSignalOutput);

            // Unlike SISI and speech, tone curves accept binaural output (Ear.Binaural).
            if (ear == null)
            {
                return null;
            }

            return new ToneCurveID(conduction, testType, ear.Value);
        }

        private SISICurveID GetSISICurveID(AudioMetricMeasurementConditions_Type conditions)
        {
            var ear = GetEar(conditions.StimulusSignalOutput);

            if (ear == null || ear.Value == Ear.Binaural)
            {
                return null;
            }

            return new SISICurveID(ear.Value.ToChannelSide());
        }

        /// <summary>
        /// The type is remapped to a zero-based index: 1 becomes 0, 2 becomes 1, and n of 3 or more
        /// becomes n−1. For example, 3 becomes 2 and 4 becomes 3, so the indexes stay contiguous.
        /// </summary>
        private SpeechCurveID GetSpeechCurveID(AudioMetricMeasurementConditions_Type conditions, int id)
        {
            var ear = GetEar(conditions.StimulusSignalOutput);

            if (ear == null || ear.Value == Ear.Binaural)
            {
                return null;
            }

            switch (id)
            {
                case 1:
                    id = 0;
                    break;
                case 2:
                    id = 1;
                    break;
                default:
                    id--;
                    break;
            }

            return new SpeechCurveID(ear.Value, id);
        }

        /// <summary>
        /// The primary channel reads the stimulus fields and the secondary channel reads the
        /// masking fields. Either returns null when the output name is unmapped or the signal is
        /// NoSignalApplied.
        /// </summary>
        private ChannelData GetChannelData(AudioMetricMeasurementConditions_Type conditions, ChannelPriority priority)
        {
            if (priority == ChannelPriority.Primary)
            {
                var outputType = GetOutputType(conditions.StimulusSignalOutput);
                var stimulus = GetStimulus(conditions.StimulusSignalType);

                if (outputType == null || stimulus == null)
                {
                    return null;
                }

                return new ChannelData
                           {
                               Output = outputType.Value,
                               Stimulus = stimulus.Value,
                               IsPulsed =
                                   conditions.StimulusPresentationType ==
                                   AudioMetricMeasurementConditions_TypeStimulusPresentationType.PulsedPresentation
                           };
            }
            else if (priority == ChannelPriority.Secondary)
            {
                var outputType = GetOutputType(conditions.MaskingSignalOutput);
                var stimulus = GetStimulus(conditions.MaskingSignalType);

                if (outputType == null || stimulus == null)
                {
                    return null;
                }

                return new ChannelData
                           {
                               Output = outputType.Value,
                               Stimulus = stimulus.Value,
                               IsPulsed =
                                   conditions.MaskingPresentationType ==
                                   AudioMetricMeasurementConditions_TypeStimulusPresentationType.PulsedPresentation
                           };
            }
            else
            {
                throw new InvalidOperationException("Unknown ChannelPriority");
            }
        }

        /// <summary>
        /// Any status other than the three listed also maps to NoResponse.
        /// </summary>
        private PointStatus GetPointStatus(PointStatus_Type source)
        {
            if (source == PointStatus_Type.Normal)
            {
                return PointStatus.Normal;
            }
            if (source == PointStatus_Type.NotMeasurable)
            {
                return PointStatus.NotMeasurable;
            }
            if (source == PointStatus_Type.NoResponse)
            {
                return PointStatus.NoResponse;
            }

            return PointStatus.NoResponse;
        }

        /// <summary>
        /// NoSignalApplied yields null, so GetChannelData treats that channel as absent. Unlisted
        /// signal types fall back to Tone.
        /// </summary>
        private static Stimulus? GetStimulus(AudioMetricMeasurementConditions_TypeStimulusSignalType source)
        {
            switch (source)
            {
                case AudioMetricMeasurementConditions_TypeStimulusSignalType.PureTone:
                    return Stimulus.Tone;
                case
                    AudioMetricMeasurementConditions_TypeStimulusSignalType.Warble:
                    return Stimulus.Warble;
                case
                    AudioMetricMeasurementConditions_TypeStimulusSignalType.PinkNoise:
                    return Stimulus.PinkNoise;
                case
                    AudioMetricMeasurementConditions_TypeStimulusSignalType.WhiteNoise:
                    return Stimulus.WhiteNoise;
                case
                    AudioMetricMeasurementConditions_TypeStimulusSignalType.NarrowBandNoise:
                    return Stimulus.NarrowbandNoise;
                case
                    AudioMetricMeasurementConditions_TypeStimulusSignalType.NoSignalApplied:
                    return null;
                default:
                    return Stimulus.Tone;
            }
        }

        /// <summary>
        /// Matching is on the suffix of the enum member's name, so any output member ending in Left
        /// maps to Ear.Left whatever its transducer. Names with none of the three suffixes give
        /// null.
        /// </summary>
        private static Ear? GetEar(SignalOutput_Type source)
        {
            var text = Enum.GetName(typeof(SignalOutput_Type), source);

            if (text.EndsWith("Left"))
            {
                return Ear.Left;
            }
            if (text.EndsWith("Right"))
            {
                return Ear.Right;
            }
            if (text.EndsWith("Binaural"))
            {
                return Ear.Binaural;
            }

            return null;
        }

        /// <summary>
        /// Matching is on the prefix of the enum member's name. Names starting with Insert map to
        /// AirInsert, and names with none of the four prefixes give null, which rejects the curve
        /// or channel.
        /// </summary>
        private static OutputType? GetOutputType(SignalOutput_Type source)
        {
            var text = Enum.GetName(typeof(SignalOutput_Type), source);

            if (text.StartsWith("Air"))
            {
                return OutputType.AirHeadphones;
            }
            if (text.StartsWith("Bone"))
            {
                return OutputType.Bone;
            }
            if (text.StartsWith("FreeField"))
            {
                return OutputType.FreeField;
            }
            if (text.StartsWith("Insert"))
            {
                return OutputType.AirInsert;
            }

            return null;
        }
    }
}
