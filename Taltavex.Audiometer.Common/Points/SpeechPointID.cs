/*
 * Identifies a speech point solely by its curve, so equality and hashing both defer entirely to
 * the curve id.
 */
using System;
using Taltavex.Audiometer.Common.Curves;

namespace Taltavex.Audiometer.Common.Points
{
    public class SpeechPointID : PointID, IEquatable<SpeechPointID>
    {
        public SpeechPointID() { }

        public SpeechPointID(SpeechCurveID curve)
        {
            CurveID = curve;
        }

        public bool Equals(SpeechPointID other)
        {
            if (other == null)
                return false;
            return CurveID.Equals(other.CurveID);
        }

        public override bool Equals(object obj)
        {
            SpeechPointID casted = obj as SpeechPointID;
            return !ReferenceEquals(casted, null) && Equals(casted);
        }

        public override int GetHashCode()
        {
            // Reusing the curve hash keeps hashing consistent with Equals, which compares only the
            // curve.
            return CurveID.GetHashCode();
        }

        public override string ToString()
        {
            // The label is fixed, so distinct speech points print identically.
            return String.Format("-Speech-");
        }
    }
}
