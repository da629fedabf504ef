using System;
using System.Collections.Generic;
using System.Linq;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Points;

namespace Taltavex.Audiometer.ViewModels
{
    /// <summary>
    /// One curve of a measurement as a line of text, with the change that deletes it.
    /// </summary>
    public class CurveItem
    {
        private CurveItem(string name, IEnumerable<string> points, Action<TaltavexAudiometerData> remove)
        {
            Text = name + ": " + string.Join(", ", points);
            Remove = remove;
        }

        public string Text { get; private set; }

        public Action<TaltavexAudiometerData> Remove { get; private set; }

        /// <summary>
        /// Lists the tone, ABLB, SISI and speech curves of the measurement; none for null.
        /// </summary>
        public static List<CurveItem> FromData(TaltavexAudiometerData data)
        {
            var items = new List<CurveItem>();
            if (data == null)
            {
                return items;
            }

            items.AddRange(data.ToneData.Curves.Select(c => new CurveItem(
                string.Format("{0} {1} {2}", c.ID.Test, c.ID.Conduction, c.ID.Ear),
                c.Points.Select(ToText),
                d => d.ToneData.Curves.Remove(c))));

            if (data.ABLBData.Points.Count > 0)
            {
                items.Add(new CurveItem(
                    "ABLB " + data.ABLBData.BetterEarChannel,
                    data.ABLBData.Points.Select(p => string.Format("{0} Hz {1}/{2} dB", p.Frequency, p.BetterEarIntensity, p.WorseEarIntensity)),
                    d => d.ABLBData.Points.Clear()));
            }

            items.AddRange(data.SISIData.Curves.Select(c => new CurveItem(
                "SISI " + c.ID.Channel,
                c.Points.Select(p => string.Format("{0} Hz {1} dB {2} dB {3}/{4}", p.Frequency, p.Intensity, p.ModulationSize, p.NumberOfAnswers, p.NumberOfIncrements)),
                d => d.SISIData.Curves.Remove(c))));

            items.AddRange(data.SpeechData.Curves.Select(c => new CurveItem(
                string.Format("Speech {0} {1}", c.ID.Ear, c.ID.Number),
                c.Points.Select(p => string.Format("{0} dB {1:0.#} %", p.StimulusIntensity, p.PercentageScore)),
                d => d.SpeechData.Curves.Remove(c))));

            return items;
        }

        private static string ToText(TonePoint point)
        {
            string text = string.Format("{0} Hz {1} dB", point.Frequency, point.StimulusIntensity);
            if (point.IsMaskingOn)
            {
                text += string.Format(" (masking {0} dB)", point.MaskingIntensity);
            }

            return point.Status == PointStatus.Normal ? text : text + " " + point.Status;
        }
    }
}
