using Taltavex.Audiometer.Common;

namespace Taltavex.Audiometer.DataLayer.Points
{
    public class TonePoint
    {
        public decimal Frequency { get; set; }
        public decimal StimulusIntensity { get; set; }
        public bool IsMaskingOn { get; set; }
        public decimal MaskingIntensity { get; set; }
        public PointStatus Status { get; set; }
    }

    public class ABLBPoint
    {
        public decimal Frequency { get; set; }
        public decimal BetterEarIntensity { get; set; }
        public decimal WorseEarIntensity { get; set; }
    }

    public class SISIPoint
    {
        public decimal Frequency { get; set; }
        public decimal Intensity { get; set; }
        public decimal ModulationSize { get; set; }
        public int NumberOfAnswers { get; set; }
        public int NumberOfIncrements { get; set; }
    }

    public class SpeechPoint
    {
        public int NumberOfCorrectResponses { get; set; }
        public int NumberOfWords { get; set; }
        public decimal StimulusIntensity { get; set; }

        /// <summary>
        /// Share of correct responses in percent; zero while no word was presented.
        /// </summary>
        public decimal PercentageScore
        {
            get { return NumberOfWords == 0 ? 0M : NumberOfCorrectResponses * 100M / NumberOfWords; }
        }
    }
}
