using System.Xml.Serialization;

namespace Taltavex.Audiometer.NOAHModule.Format
{
    // The HIMSA audiogram (NOAH data type 1, format 500) as XmlSerializer reads and writes it, with
    // the members the converters use. The XML names come from the type and member names, not from
    // the namespace.

    /// <summary>
    /// Root of the audiogram. A section left null is not written.
    /// </summary>
    public class HIMSAAudiometricStandard
    {
        [XmlElement("ToneThresholdAudiogram")]
        public HIMSAAudiometricStandardToneThresholdAudiogram[] ToneThresholdAudiogram { get; set; }

        [XmlElement("MostComfortableLevel")]
        public HIMSAAudiometricStandardMostComfortableLevel[] MostComfortableLevel { get; set; }

        [XmlElement("UncomfortableLevel")]
        public HIMSAAudiometricStandardUncomfortableLevel[] UncomfortableLevel { get; set; }

        public HIMSAAudiometricStandardAlternateBinauralLoudnessBalanceAudiogram AlternateBinauralLoudnessBalanceAudiogram { get; set; }

        [XmlElement("ShortIncrementSensitivityIndex")]
        public HIMSAAudiometricStandardShortIncrementSensitivityIndex[] ShortIncrementSensitivityIndex { get; set; }

        [XmlElement("SpeechDiscriminationAudiogram")]
        public HIMSAAudiometricStandardSpeechDiscriminationAudiogram[] SpeechDiscriminationAudiogram { get; set; }
    }

    /// <summary>
    /// Threshold, most comfortable and uncomfortable level sections: conditions and tone points.
    /// </summary>
    public abstract class ToneAudiogram_Type
    {
        public AudioMetricMeasurementConditions_Type AudMeasurementConditions { get; set; }

        [XmlElement("TonePoints")]
        public TonePoints_Type[] TonePoints { get; set; }
    }

    public class HIMSAAudiometricStandardToneThresholdAudiogram : ToneAudiogram_Type
    {
    }

    public class HIMSAAudiometricStandardMostComfortableLevel : ToneAudiogram_Type
    {
    }

    public class HIMSAAudiometricStandardUncomfortableLevel : ToneAudiogram_Type
    {
    }

    public class HIMSAAudiometricStandardAlternateBinauralLoudnessBalanceAudiogram
    {
        public AudioMetricMeasurementConditions_Type AudMeasurementConditions { get; set; }

        [XmlElement("AlternateBinauralLoudnessBalancePoints")]
        public TonePoints_Type[] AlternateBinauralLoudnessBalancePoints { get; set; }
    }

    public class HIMSAAudiometricStandardShortIncrementSensitivityIndex
    {
        public AudioMetricMeasurementConditions_Type AudMeasurementConditions { get; set; }

        [XmlElement("ShortIncrementSensitivityIndexPoints")]
        public ShortIncrementSensitivityIndexPoint[] ShortIncrementSensitivityIndexPoints { get; set; }
    }

    public class HIMSAAudiometricStandardSpeechDiscriminationAudiogram
    {
        public AudioMetricMeasurementConditions_Type AudMeasurementConditions { get; set; }

        [XmlElement("SpeechDiscriminationPoints")]
        public SpeechScorePoint_Type[] SpeechDiscriminationPoints { get; set; }
    }

    /// <summary>
    /// Stimulus and masking of a section. A missing element reads as the enum's first member, which
    /// means no signal.
    /// </summary>
    public class AudioMetricMeasurementConditions_Type
    {
        public AudioMetricMeasurementConditions_TypeStimulusSignalType StimulusSignalType { get; set; }
        public SignalOutput_Type StimulusSignalOutput { get; set; }
        public dBweighting_Type StimulusdBWeighting { get; set; }
        public AudioMetricMeasurementConditions_TypeStimulusPresentationType StimulusPresentationType { get; set; }
        public AuxiliaryParameter_Type StimulusAuxiliary { get; set; }
        public AudioMetricMeasurementConditions_TypeStimulusSignalType MaskingSignalType { get; set; }
        public SignalOutput_Type MaskingSignalOutput { get; set; }
        public dBweighting_Type MaskingdBWeighting { get; set; }
        public AudioMetricMeasurementConditions_TypeStimulusPresentationType MaskingPresentationType { get; set; }
        public HearingInstrumentCondition_Type HearingInstrument_1_Condition { get; set; }
        public HearingInstrumentCondition_Type HearingInstrument_2_Condition { get; set; }
    }

    /// <summary>
    /// MaskingLevel is written only when MaskingLevelSpecified is set, and reading it sets the flag.
    /// </summary>
    public class TonePoints_Type
    {
        public decimal StimulusLevel { get; set; }
        public string StimulusFrequency { get; set; }
        public decimal MaskingLevel { get; set; }

        [XmlIgnore]
        public bool MaskingLevelSpecified { get; set; }

        public string MaskingFrequency { get; set; }
        public PointStatus_Type TonePointStatus { get; set; }
    }

    public class ShortIncrementSensitivityIndexPoint
    {
        public decimal StimulusLevel { get; set; }
        public string StimulusFrequency { get; set; }

        [XmlIgnore]
        public bool MaskingLevelSpecified { get; set; }

        public decimal ModulationSize { get; set; }
        public string NumberOfAnswers { get; set; }
        public string NumberOfIncrements { get; set; }
    }

    public class SpeechScorePoint_Type
    {
        public decimal StimulusLevel { get; set; }
        public decimal MaskingLevel { get; set; }

        [XmlIgnore]
        public bool MaskingLevelSpecified { get; set; }

        public decimal ScorePercent { get; set; }
    }

    public enum AudioMetricMeasurementConditions_TypeStimulusSignalType
    {
        NoSignalApplied,
        PureTone,
        Warble,
        NarrowBandNoise,
        WhiteNoise,
        PinkNoise,
        SpeechNoise
    }

    public enum AudioMetricMeasurementConditions_TypeStimulusPresentationType
    {
        NoPresentationType,
        Continuous,
        PulsedPresentation,
        StepwiseFrequencyModulated,
        SiSiSignal
    }

    /// <summary>
    /// The converters read transducer and ear from the member names (prefix and suffix).
    /// </summary>
    public enum SignalOutput_Type
    {
        NoSignalOutput,
        AirConductorLeft,
        AirConductorRight,
        AirConductorBinaural,
        BoneConductorLeft,
        BoneConductorRight,
        BoneConductorBinaural,
        FreeFieldLeft,
        FreeFieldRight,
        FreeFieldBinaural,
        InsertPhoneLeft,
        InsertPhoneRight,
        InsertPhoneBinaural
    }

    public enum dBweighting_Type
    {
        NodBWeighting,
        HL
    }

    public enum AuxiliaryParameter_Type
    {
        PhoneticallyBalanced,
        MonoSyllabicWords
    }

    public enum HearingInstrumentCondition_Type
    {
        UnAided,
        Aided1
    }

    public enum PointStatus_Type
    {
        Normal,
        NoResponse,
        NotMeasurable
    }
}
