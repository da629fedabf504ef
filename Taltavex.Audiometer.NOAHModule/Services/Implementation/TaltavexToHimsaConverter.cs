/*
 * Turns one Taltavex audiometer data set into a new HIMSA audiometric standard object, section by
 * section. Tone curves are split by test type into threshold, MCL and UCL audiograms. ABLB data
 * becomes a single loudness-balance audiogram, and SISI and speech curves each become their own
 * arrays. Every section pairs a measurement-conditions object with its points, and the condition
 * builders share static helpers that translate stimulus, output, ear, pulsing and point status
 * into HIMSA values. Array properties are set only when at least one curve exists, and unknown
 * enum values or missing primary channel data throw and abort the whole conversion.
 */
using System;
using System.Linq;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Points;
using Taltavex.Audiometer.NOAHModule.Format;
using Taltavex.Audiometer.NOAHModule.Services.Interfaces;

namespace Taltavex.Audiometer.NOAHModule.Services.Implementation
{
    /// <summary>
    /// Implementation of tests data Taltavex-to-Himsa converter
    /// </summary>
    public class TaltavexToHimsaConverter : ITaltavexToHimsaConverter
    {
        #region ITaltavexToHimsaConverter implementation

        /// <summary>
        /// The target is created here and returned only at the end, so an exception from any fill
        /// step discards the partly filled object. Each step writes only its own properties, so
        /// reordering the steps does not change the result.
        /// </summary>
        public HIMSAAudiometricStandard ConvertTaltavexToHimsa(TaltavexAudiometerData source)
        {
            var targetFormat = new HIMSAAudiometricStandard();

            // Tone curves are distributed across three separate properties according to each
            // curve's test type.
            FillToneAudiograms(source.ToneData, targetFormat);

            // BuildABLBAudiogram returns null when there is no channel data or no points, so the
            // property is left null rather than set to an empty audiogram.
            targetFormat.AlternateBinauralLoudnessBalanceAudiogram = BuildABLBAudiogram(source.ABLBData);

            // Speech is filled after SISI, but neither step depends on the other or reads anything
            // written earlier.
            FillSISIData(source.SISIData, targetFormat);
            FillSpeechData(source.SpeechData, targetFormat);

            return targetFormat;
        }

        /// <summary>
        /// Each speech curve's ID number is passed as the curve number, and that number decides
        /// which kind of speech test the conditions describe.
        /// </summary>
        private void FillSpeechData(SpeechData source, HIMSAAudiometricStandard target)
        {
            // The query is deferred, so both Count() and ToArray() below enumerate it, and each
            // curve's conditions and points are built twice. A curve without primary channel data
            // therefore throws during Count(), before anything is assigned.
            var speechAudiograms = source.Curves.Select(c => new HIMSAAudiometricStandardSpeechDiscriminationAudiogram
                                                                  {
                                                                      AudMeasurementConditions =
                                                                          BuildSpeechConditions(c, c.ID.Number),
                                                                      SpeechDiscriminationPoints =
                                                                          c.Points.Select(
                                                                              p => BuildSpeechPoint(p)).ToArray()
                                                                  });
            // With no curves, SpeechDiscriminationAudiogram keeps whatever value it already had;
            // on a fresh target that is null, not an empty array.
            if (speechAudiograms.Count() > 0)
                target.SpeechDiscriminationAudiogram = speechAudiograms.ToArray();
        }

        /// <summary>
        /// Each SISI curve becomes one index entry with fixed SISI conditions and one HIMSA point
        /// per SISI point.
        /// </summary>
        private void FillSISIData(SISIData source, HIMSAAudiometricStandard target)
        {
            // Deferred like the speech query, so it is also enumerated once by Count() and again
            // by ToArray().
            var sisiData = source.Curves.Select(c => new HIMSAAudiometricStandardShortIncrementSensitivityIndex
                {
                    AudMeasurementConditions = BuildSISIConditions(c),
                    ShortIncrementSensitivityIndexPoints =
                                                         c.Points.Select(p => BuildSISIPoint(p)).ToArray()
                });
            // The same empty rule as for speech applies: with zero curves the property is not
            // touched.
            if (sisiData.Count() > 0)
                target.ShortIncrementSensitivityIndex = sisiData.ToArray();
        }

        /// <summary>
        /// The same curve list is filtered three times by test type. A curve whose type is not
        /// Threshold, MCL or UCL is silently dropped. All three kinds share the tone conditions and
        /// tone point builders; only the wrapper type differs.
        /// </summary>
        private void FillToneAudiograms(ToneData source, HIMSAAudiometricStandard target)
        {
            // This query is left deferred, so the threshold curves are converted once for Count()
            // and once more for ToArray().
            var tha = source.Curves.Where(c => c.ID.Test == TestType.Threshold)
                .Select(c => BuildToneTHRAudiogram(c));
            if (tha.Count() > 0)
                target.ToneThresholdAudiogram = tha.ToArray();

            // This query is materialised immediately, so Count() reads the array length and the
            // later ToArray() only copies an already built array.
            var mclValues = source.Curves.Where(c => c.ID.Test == TestType.MCL)
                .Select(c => BuildToneMCLAudiogram(c)).ToArray();
            if (mclValues.Count() > 0)
                target.MostComfortableLevel = mclValues.ToArray();

            // UCL curves follow the same pattern as MCL: built once, counted, then copied into the
            // target.
            var uclValues = source.Curves.Where(c => c.ID.Test == TestType.UCL)
                .Select(c => BuildToneUCLAudiogram(c)).ToArray();
            if (uclValues.Count() > 0)
                target.UncomfortableLevel = uclValues.ToArray();
        }

        /// <summary>
        /// The conditions are built first because BuildABLBConditions doubles as the emptiness
        /// check. Missing channel data, a null point list or zero points all yield null, and then
        /// no audiogram is created.
        /// </summary>
        private HIMSAAudiometricStandardAlternateBinauralLoudnessBalanceAudiogram BuildABLBAudiogram(ABLBData data)
        {
            var conditions = BuildABLBConditions(data);
            if (conditions == null)
                return null;

            // By the time this runs, Points is known to be non-null and non-empty, so the
            // projection always yields at least one point.
            return new HIMSAAudiometricStandardAlternateBinauralLoudnessBalanceAudiogram
                       {
                           AudMeasurementConditions = conditions,
                           AlternateBinauralLoudnessBalancePoints =
                               data.Points.Select(p => BuildABLBPoint(p)).ToArray()
                       };
        }

        /// <summary>
        /// The threshold, UCL and MCL builders are identical apart from the HIMSA type they create.
        /// A change to tone conditions or tone points affects all three audiogram kinds.
        /// </summary>
        private HIMSAAudiometricStandardToneThresholdAudiogram BuildToneTHRAudiogram(ToneCurve curve)
        {
            return new HIMSAAudiometricStandardToneThresholdAudiogram
                       {
                           AudMeasurementConditions = BuildToneConditions(curve),
                           TonePoints = curve.Points.Select(p => BuildTonePoint(p)).ToArray()
                       };
        }

        /// <summary>
        /// The conditions and points are built exactly as for threshold curves, only wrapped as an
        /// uncomfortable-level entry.
        /// </summary>
        private HIMSAAudiometricStandardUncomfortableLevel BuildToneUCLAudiogram(ToneCurve curve)
        {
            return new HIMSAAudiometricStandardUncomfortableLevel
                       {
                           AudMeasurementConditions = BuildToneConditions(curve),
                           TonePoints = curve.Points.Select(p => BuildTonePoint(p)).ToArray()
                       };
        }

        /// <summary>
        /// The conditions and points are built exactly as for threshold curves, only wrapped as a
        /// most-comfortable-level entry.
        /// </summary>
        private HIMSAAudiometricStandardMostComfortableLevel BuildToneMCLAudiogram(ToneCurve curve)
        {
            return new HIMSAAudiometricStandardMostComfortableLevel
            {
                AudMeasurementConditions = BuildToneConditions(curve),
                TonePoints = curve.Points.Select(p => BuildTonePoint(p)).ToArray()
            };
        }

        /// <summary>
        /// The stimulus is described from the primary channel on the curve's own ear, and masking
        /// from the secondary channel on the ear returned by ToOpposite(). dB weighting is HL on
        /// every side that carries a signal.
        /// </summary>
        private AudioMetricMeasurementConditions_Type BuildToneConditions(ToneCurve curve)
        {
            // This throws instead of returning null, and no caller in this class catches it, so
            // one bad tone curve aborts the whole conversion.
            if (curve.PrimaryChannelData == null)
                throw new FormatConversionException("No primary channel data for tone curve");

            // The warble check is passed as a separate flag, so GetPresentationType reports a
            // warble stimulus as stepwise frequency modulated whatever IsPulsed says.
            var conditions = new AudioMetricMeasurementConditions_Type
                                 {
                                     StimulusSignalType = GetStimulus(curve.PrimaryChannelData.Stimulus),
                                     StimulusSignalOutput =
                                         GetSignalOutput(curve.ID.Ear, curve.PrimaryChannelData.Output),
                                     StimulusdBWeighting = dBweighting_Type.HL,
                                     StimulusPresentationType =
                                         GetPresentationType(curve.PrimaryChannelData.IsPulsed,
                                                             curve.PrimaryChannelData.Stimulus ==
                                                             Taltavex.Audiometer.Common.Stimulus.Warble)
                                 };

            // Without a secondary channel, every masking field is set to its explicit "none" value
            // rather than left at the type's defaults.
            if (curve.SecondaryChannelData == null)
            {
                conditions.MaskingSignalType = AudioMetricMeasurementConditions_TypeStimulusSignalType.NoSignalApplied;
                conditions.MaskingSignalOutput = SignalOutput_Type.NoSignalOutput;
                conditions.MaskingdBWeighting = dBweighting_Type.NodBWeighting;
                conditions.MaskingPresentationType =
                    AudioMetricMeasurementConditions_TypeStimulusPresentationType.NoPresentationType;
            }
            else
            {
                // Masking reuses the same stimulus mapping as the primary channel, so an
                // unsupported masking stimulus throws in the same way.
                conditions.MaskingSignalType = GetStimulus(curve.SecondaryChannelData.Stimulus);
                // Masking uses the secondary channel's own output type but the opposite ear, so
                // its transducer can differ from the stimulus transducer.
                conditions.MaskingSignalOutput =
                    GetSignalOutput(curve.ID.Ear.ToOpposite(), curve.SecondaryChannelData.Output);
                conditions.MaskingdBWeighting = dBweighting_Type.HL;
                conditions.MaskingPresentationType =
                    GetPresentationType(curve.SecondaryChannelData.IsPulsed,
                                        curve.SecondaryChannelData.Stimulus ==
                                        Taltavex.Audiometer.Common.Stimulus.Warble);
            }

            return conditions;
        }

        /// <summary>
        /// Stimulus and masking are both described from the single shared channel settings: the
        /// stimulus for the better ear and the masking for the opposite ear. Presentation is always
        /// Continuous and weighting always HL.
        /// </summary>
        private AudioMetricMeasurementConditions_Type BuildABLBConditions(ABLBData data)
        {
            // The null result tells BuildABLBAudiogram to skip the audiogram. Checking Points here
            // also keeps the later point projection from running on a null list.
            if (data.BothChannelsData == null || data.Points == null || data.Points.Count == 0)
                return null;

            // Both outputs take the same output type and differ only in ear. For example, with
            // AirInsert the two sides get the two single-side insert-phone values, one per ear.
            var conditions = new AudioMetricMeasurementConditions_Type()
                                 {
                                     StimulusSignalOutput =
                                         GetSignalOutput(data.BetterEarChannel.ToEar(), data.BothChannelsData.Output),
                                         MaskingSignalOutput =
                                             GetSignalOutput(data.BetterEarChannel.ToEar().ToOpposite(),
                                                             data.BothChannelsData.Output)
                                 };

            // The chained assignment stores one value in both fields, so the stimulus and masking
            // signal types are always equal for ABLB.
            conditions.StimulusSignalType = conditions.MaskingSignalType =
                GetStimulus(data.BothChannelsData.Stimulus);
            // HL weighting is applied to both sides together, like the signal type above.
            conditions.StimulusdBWeighting = conditions.MaskingdBWeighting = dBweighting_Type.HL;
            conditions.StimulusPresentationType = conditions.MaskingPresentationType =
                                                  AudioMetricMeasurementConditions_TypeStimulusPresentationType.
                                                      Continuous;

            return conditions;
        }

        /// <summary>
        /// The ear comes from the channel in the curve ID rather than from an Ear field.
        /// Presentation is fixed at SiSiSignal, and masking is always recorded as absent, whatever
        /// secondary channel data the curve holds.
        /// </summary>
        private AudioMetricMeasurementConditions_Type BuildSISIConditions(SISICurve curve)
        {
            return new AudioMetricMeasurementConditions_Type
                       {
                           StimulusSignalOutput =
                               GetSignalOutput(curve.ID.Channel.ToEar(), curve.PrimaryChannelData.Output),
                           StimulusSignalType = GetStimulus(curve.PrimaryChannelData.Stimulus),
                           StimulusdBWeighting = dBweighting_Type.HL,
                           StimulusPresentationType =
                               AudioMetricMeasurementConditions_TypeStimulusPresentationType.SiSiSignal,
                           MaskingSignalOutput = SignalOutput_Type.NoSignalOutput,
                           MaskingSignalType = AudioMetricMeasurementConditions_TypeStimulusSignalType.NoSignalApplied,
                           MaskingdBWeighting = dBweighting_Type.NodBWeighting,
                           MaskingPresentationType =
                               AudioMetricMeasurementConditions_TypeStimulusPresentationType.NoPresentationType
                       };
        }

        /// <summary>
        /// Only case 0 maps the recorded transducer for the stimulus. Case 1 and the default branch
        /// force a free-field stimulus output through GetSignalOutputForTheRest. Those two branches
        /// differ only in StimulusAuxiliary: phonetically balanced words for 1, monosyllabic words
        /// for every other number, including negative ones.
        /// </summary>
        private AudioMetricMeasurementConditions_Type BuildSpeechConditions(SpeechCurve curve, int curveNum)
        {
            // for curve number 0 - unaided speech test
            // for curve number 1 - aided speech test in sound field
            // othervise speech-in-noise test

            if (curve.PrimaryChannelData == null)
                throw new FormatConversionException("No primary channel data for tone curve");

            AudioMetricMeasurementConditions_Type conditions = null;

            switch (curveNum)
            {
                // In the unaided branch both hearing-instrument conditions are UnAided, and the
                // stimulus output follows the real output type and ear.
                case 0:
                    conditions = new AudioMetricMeasurementConditions_Type
                                     {
                                         StimulusSignalType = GetStimulus(curve.PrimaryChannelData.Stimulus),
                                         StimulusSignalOutput =
                                             GetSignalOutput(curve.ID.Ear, curve.PrimaryChannelData.Output),
                                         StimulusdBWeighting = dBweighting_Type.HL,
                                         StimulusPresentationType =
                                             GetPresentationType(curve.PrimaryChannelData.IsPulsed,
                                                                 curve.PrimaryChannelData.Stimulus ==
                                                                 Taltavex.Audiometer.Common.Stimulus.Warble),
                                         StimulusAuxiliary = AuxiliaryParameter_Type.PhoneticallyBalanced,
                                         HearingInstrument_1_Condition = HearingInstrumentCondition_Type.UnAided,
                                         HearingInstrument_2_Condition = HearingInstrumentCondition_Type.UnAided
                                     };

                    // The masking handling here matches BuildToneConditions: explicit "none"
                    // values when there is no secondary channel.
                    if (curve.SecondaryChannelData == null)
                    {
                        conditions.MaskingSignalType =
                            AudioMetricMeasurementConditions_TypeStimulusSignalType.NoSignalApplied;
                        conditions.MaskingSignalOutput = SignalOutput_Type.NoSignalOutput;
                        conditions.MaskingdBWeighting = dBweighting_Type.NodBWeighting;
                        conditions.MaskingPresentationType =
                            AudioMetricMeasurementConditions_TypeStimulusPresentationType.NoPresentationType;
                    }
                    else
                    {
                        // Masking goes to the opposite ear with the secondary channel's output
                        // type, as in the tone conditions.
                        conditions.MaskingSignalType = GetStimulus(curve.SecondaryChannelData.Stimulus);
                        conditions.MaskingSignalOutput =
                            GetSignalOutput(curve.ID.Ear.ToOpposite(), curve.SecondaryChannelData.Output);
                        conditions.MaskingdBWeighting = dBweighting_Type.HL;
                        conditions.MaskingPresentationType =
                            GetPresentationType(curve.SecondaryChannelData.IsPulsed,
                                                curve.SecondaryChannelData.Stimulus ==
                                                Taltavex.Audiometer.Common.Stimulus.Warble);
                    }

                    return conditions;

                // In the aided branch both hearing instruments are set to Aided1, and the stimulus
                // output is a free-field value chosen only by the curve's ear.
                case 1:
                    conditions = new AudioMetricMeasurementConditions_Type
                                     {
                                         StimulusSignalType = GetStimulus(curve.PrimaryChannelData.Stimulus),
                                         StimulusSignalOutput =
                                             GetSignalOutputForTheRest(curve.ID.Ear, curve.PrimaryChannelData.Output),
                                         StimulusdBWeighting = dBweighting_Type.HL,
                                         StimulusPresentationType =
                                             GetPresentationType(curve.PrimaryChannelData.IsPulsed,
                                                                 curve.PrimaryChannelData.Stimulus ==
                                                                 Taltavex.Audiometer.Common.Stimulus.Warble),
                                         StimulusAuxiliary = AuxiliaryParameter_Type.PhoneticallyBalanced,
                                         HearingInstrument_1_Condition = HearingInstrumentCondition_Type.Aided1,
                                         HearingInstrument_2_Condition = HearingInstrumentCondition_Type.Aided1
                                     };

                    // The masking rules are unchanged from case 0. Only the stimulus side differs
                    // in this branch.
                    if (curve.SecondaryChannelData == null)
                    {
                        conditions.MaskingSignalType =
                            AudioMetricMeasurementConditions_TypeStimulusSignalType.NoSignalApplied;
                        conditions.MaskingSignalOutput = SignalOutput_Type.NoSignalOutput;
                        conditions.MaskingdBWeighting = dBweighting_Type.NodBWeighting;
                        conditions.MaskingPresentationType =
                            AudioMetricMeasurementConditions_TypeStimulusPresentationType.NoPresentationType;
                    }
                    else
                    {
                        conditions.MaskingSignalType = GetStimulus(curve.SecondaryChannelData.Stimulus);
                        // Masking still uses GetSignalOutput with the real output type, so with a
                        // secondary channel it can be a headphone or bone value while the stimulus
                        // is free field.
                        conditions.MaskingSignalOutput =
                            GetSignalOutput(curve.ID.Ear.ToOpposite(), curve.SecondaryChannelData.Output);
                        conditions.MaskingdBWeighting = dBweighting_Type.HL;
                        conditions.MaskingPresentationType =
                            GetPresentationType(curve.SecondaryChannelData.IsPulsed,
                                                curve.SecondaryChannelData.Stimulus ==
                                                Taltavex.Audiometer.Common.Stimulus.Warble);
                    }

                    return conditions;

                // Every number other than 0 or 1, for example 2 or 5, lands here. The conditions
                // match case 1 except for StimulusAuxiliary.
                default:
                    conditions = new AudioMetricMeasurementConditions_Type
                                     {
                                         StimulusSignalType = GetStimulus(curve.PrimaryChannelData.Stimulus),
                                         StimulusSignalOutput =
                                             GetSignalOutputForTheRest(curve.ID.Ear, curve.PrimaryChannelData.Output),
                                         StimulusdBWeighting = dBweighting_Type.HL,
                                         StimulusPresentationType =
                                             GetPresentationType(curve.PrimaryChannelData.IsPulsed,
                                                                 curve.PrimaryChannelData.Stimulus ==
                                                                 Taltavex.Audiometer.Common.Stimulus.Warble),
                                         StimulusAuxiliary = AuxiliaryParameter_Type.MonoSyllabicWords,
                                         HearingInstrument_1_Condition = HearingInstrumentCondition_Type.Aided1,
                                         HearingInstrument_2_Condition = HearingInstrumentCondition_Type.Aided1
                                     };

                    // The masking fields are filled exactly as in the other two branches.
                    if (curve.SecondaryChannelData == null)
                    {
                        conditions.MaskingSignalType =
                            AudioMetricMeasurementConditions_TypeStimulusSignalType.NoSignalApplied;
                        conditions.MaskingSignalOutput = SignalOutput_Type.NoSignalOutput;
                        conditions.MaskingdBWeighting = dBweighting_Type.NodBWeighting;
                        conditions.MaskingPresentationType =
                            AudioMetricMeasurementConditions_TypeStimulusPresentationType.NoPresentationType;
                    }
                    else
                    {
                        conditions.MaskingSignalType = GetStimulus(curve.SecondaryChannelData.Stimulus);
                        conditions.MaskingSignalOutput =
                            GetSignalOutput(curve.ID.Ear.ToOpposite(), curve.SecondaryChannelData.Output);
                        conditions.MaskingdBWeighting = dBweighting_Type.HL;
                        conditions.MaskingPresentationType =
                            GetPresentationType(curve.SecondaryChannelData.IsPulsed,
                                                curve.SecondaryChannelData.Stimulus ==
                                                Taltavex.Audiometer.Common.Stimulus.Warble);
                    }

                    return conditions;
            }
        }

        /// <summary>
        /// The masking frequency is always the stimulus frequency. MaskingLevel is copied even when
        /// masking is off, and MaskingLevelSpecified carries IsMaskingOn so the two cases can be
        /// told apart. An unknown status throws from GetPointStatus.
        /// </summary>
        private TonePoints_Type BuildTonePoint(TonePoint source)
        {
            return new TonePoints_Type
                       {
                           StimulusLevel = source.StimulusIntensity,
                           StimulusFrequency = source.Frequency.ToString(),
                           MaskingLevelSpecified = source.IsMaskingOn,
                           MaskingLevel = source.MaskingIntensity,
                           MaskingFrequency = source.Frequency.ToString(),
                           TonePointStatus = GetPointStatus(source.Status)
                       };
        }

        /// <summary>
        /// This reuses the tone point type for ABLB. The better ear's intensity becomes the
        /// stimulus level and the worse ear's intensity the masking level, which is always marked
        /// as specified. The status is always Normal.
        /// </summary>
        private TonePoints_Type BuildABLBPoint(ABLBPoint source)
        {
            return new TonePoints_Type()
                       {
                           StimulusLevel = source.BetterEarIntensity,
                           StimulusFrequency = source.Frequency.ToString(),
                           MaskingLevelSpecified = true,
                           MaskingLevel = source.WorseEarIntensity,
                           MaskingFrequency = source.Frequency.ToString(),
                           TonePointStatus = PointStatus_Type.Normal
                       };
        }

        /// <summary>
        /// The answer and increment counts are stored as strings. Masking is never specified here,
        /// matching the absent masking in BuildSISIConditions.
        /// </summary>
        private ShortIncrementSensitivityIndexPoint BuildSISIPoint(SISIPoint source)
        {
            return new ShortIncrementSensitivityIndexPoint
                       {
                           StimulusLevel = source.Intensity,
                           StimulusFrequency = source.Frequency.ToString(),
                           MaskingLevelSpecified = false,
                           ModulationSize = source.ModulationSize,
                           NumberOfAnswers = source.NumberOfAnswers.ToString(),
                           NumberOfIncrements = source.NumberOfIncrements.ToString()
                       };
        }

        /// <summary>
        /// No frequency is set for speech points, and the masking level is zero and marked
        /// unspecified. If PercentageScore holds a fraction, the (int) cast drops it toward zero,
        /// so 87.9 becomes 87.
        /// </summary>
        private SpeechScorePoint_Type BuildSpeechPoint(SpeechPoint source)
        {
            return new SpeechScorePoint_Type
                       {
                           StimulusLevel = source.StimulusIntensity,
                           MaskingLevelSpecified = false,
                           MaskingLevel = 0M,
                           ScorePercent = (int)source.PercentageScore
                       };
        }

        #region Enums transformations

        /// <summary>
        /// The three known statuses map one to one. Any other value throws
        /// InvalidOperationException, not FormatConversionException, so callers catching only the
        /// latter will miss it.
        /// </summary>
        private static PointStatus_Type GetPointStatus(Taltavex.Audiometer.Common.PointStatus source)
        {
            switch (source)
            {
                case Taltavex.Audiometer.Common.PointStatus.Normal:
                    return PointStatus_Type.Normal;
                case Taltavex.Audiometer.Common.PointStatus.NoResponse:
                    return PointStatus_Type.NoResponse;
                case Taltavex.Audiometer.Common.PointStatus.NotMeasurable:
                    return PointStatus_Type.NotMeasurable;
                default:
                    throw new InvalidOperationException("Unknown PointStatus");
            }
        }

        /// <summary>
        /// Warble takes priority over pulsing: a pulsed warble gives StepwiseFrequencyModulated, a
        /// pulsed tone gives PulsedPresentation, and an unpulsed tone gives Continuous.
        /// </summary>
        private static AudioMetricMeasurementConditions_TypeStimulusPresentationType
            GetPresentationType(bool isPulsed, bool isWarble)
        {
            if (isWarble) return AudioMetricMeasurementConditions_TypeStimulusPresentationType.StepwiseFrequencyModulated;

            return isPulsed
                       ? AudioMetricMeasurementConditions_TypeStimulusPresentationType.PulsedPresentation
                       : AudioMetricMeasurementConditions_TypeStimulusPresentationType.Continuous;
        }

        /// <summary>
        /// The transducer family is chosen from the output type, then the side from the ear. Any
        /// ear value other than Left or Right maps to the binaural variant of that family.
        /// </summary>
        private static SignalOutput_Type GetSignalOutput(Taltavex.Audiometer.Common.Ear ear,
                                                         Taltavex.Audiometer.Common.OutputType output)
        {
            // Standard headphones and high-frequency air outputs both map to the same
            // air-conductor values, so the two cannot be told apart in the HIMSA data.
            if (output == Taltavex.Audiometer.Common.OutputType.AirHeadphones ||
                output == Taltavex.Audiometer.Common.OutputType.AirHighFrequency)
            {
                return ear == Taltavex.Audiometer.Common.Ear.Left
                           ? SignalOutput_Type.
                                 AirConductorLeft
                           : ear == Taltavex.Audiometer.Common.Ear.Right
                                 ? SignalOutput_Type.
                                       AirConductorRight
                                 : SignalOutput_Type.AirConductorBinaural;
            }

            // Insert phones get their own family, using the same left, right or binaural choice by
            // ear.
            if (output == Taltavex.Audiometer.Common.OutputType.AirInsert)
            {
                return ear == Taltavex.Audiometer.Common.Ear.Left
                           ? SignalOutput_Type.
                                 InsertPhoneLeft
                           : ear == Taltavex.Audiometer.Common.Ear.Right
                                 ? SignalOutput_Type.
                                       InsertPhoneRight
                                 : SignalOutput_Type.InsertPhoneBinaural;
            }

            // Bone output follows the same ear rule, so an ear that is neither Left nor Right
            // gives BoneConductorBinaural.
            if (output == Taltavex.Audiometer.Common.OutputType.Bone)
            {
                return ear == Taltavex.Audiometer.Common.Ear.Left
                           ? SignalOutput_Type.
                                 BoneConductorLeft
                           : ear == Taltavex.Audiometer.Common.Ear.Right
                                 ? SignalOutput_Type.
                                       BoneConductorRight
                                 : SignalOutput_Type.BoneConductorBinaural;
            }

            // Free-field output maps by ear here exactly as GetSignalOutputForTheRest does for
            // every output type.
            if (output == Taltavex.Audiometer.Common.OutputType.FreeField)
            {
                return ear == Taltavex.Audiometer.Common.Ear.Left
                           ? SignalOutput_Type.FreeFieldLeft
                           : ear == Taltavex.Audiometer.Common.Ear.Right
                                 ? SignalOutput_Type.FreeFieldRight
                                 : SignalOutput_Type.FreeFieldBinaural;
            }

            // An output type outside the four handled groups throws, which stops the whole
            // conversion.
            throw new InvalidOperationException("unknown OutputType");
        }

        /// <summary>
        /// The output parameter is never read; the result depends only on the ear. For example,
        /// Right with AirHeadphones gives FreeFieldRight.
        /// </summary>
        private static SignalOutput_Type GetSignalOutputForTheRest(Taltavex.Audiometer.Common.Ear ear,
                                                                   Taltavex.Audiometer.Common.OutputType output)
        {
            return ear == Taltavex.Audiometer.Common.Ear.Left
                       ? SignalOutput_Type.FreeFieldLeft
                       : ear == Taltavex.Audiometer.Common.Ear.Right
                             ? SignalOutput_Type.FreeFieldRight
                             : SignalOutput_Type.FreeFieldBinaural;
        }

        /// <summary>
        /// Each of the six known stimuli maps to one HIMSA signal type, and any other value throws.
        /// </summary>
        private static AudioMetricMeasurementConditions_TypeStimulusSignalType GetStimulus(
            Taltavex.Audiometer.Common.Stimulus source)
        {
            switch (source)
            {
                case Taltavex.Audiometer.Common.Stimulus.Tone:
                    return AudioMetricMeasurementConditions_TypeStimulusSignalType.PureTone;
                case Taltavex.Audiometer.Common.Stimulus.Warble:
                    return AudioMetricMeasurementConditions_TypeStimulusSignalType.Warble;
                case Taltavex.Audiometer.Common.Stimulus.NarrowbandNoise:
                    return AudioMetricMeasurementConditions_TypeStimulusSignalType.NarrowBandNoise;
                case Taltavex.Audiometer.Common.Stimulus.WhiteNoise:
                    return AudioMetricMeasurementConditions_TypeStimulusSignalType.WhiteNoise;
                case Taltavex.Audiometer.Common.Stimulus.PinkNoise:
                    return AudioMetricMeasurementConditions_TypeStimulusSignalType.PinkNoise;
                // A speech stimulus is recorded as SpeechNoise, because that is the value this
                // mapping assigns to it.
                case Taltavex.Audiometer.Common.Stimulus.Speech:
                    return AudioMetricMeasurementConditions_TypeStimulusSignalType.SpeechNoise;
                default:
                    throw new InvalidOperationException("Unknown Stimulus");
            }
        }

        #endregion

        #endregion
    }
}
