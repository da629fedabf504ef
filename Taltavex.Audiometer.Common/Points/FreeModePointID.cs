/*
 * Identifies a free-mode point by its curve and status, with value equality over both; ToString
 * returns a fixed label that does not vary with either.
 */
using System;
using Taltavex.Audiometer.Common.Curves;

namespace Taltavex.Audiometer.Common.Points
{
    public class FreeModePointID : PointID, IEquatable<FreeModePointID>
    {
        public PointStatus Status { get; set; }

        public FreeModePointID() { }

        public FreeModePointID(FreeModeCurveID curve, PointStatus status)
        {
            CurveID = curve;
            Status = status;
        }

        public bool Equals(FreeModePointID other)
        {
            if (other == null)
                return false;
            return CurveID.Equals(other.CurveID)
                && Status == other.Status;
        }

        public override bool Equals(object obj)
        {
            FreeModePointID casted = obj as FreeModePointID;
            return !ReferenceEquals(casted, null) && Equals(casted);
        }

        public override int GetHashCode()
        {
            // Always throws, so these ids cannot serve as keys in a Dictionary or HashSet, while
            // Equals still supports lookups that only compare, such as List.Contains.
            throw new NotSupportedException();
        }

        public override string ToString()
        {
            return String.Format("-FreeField-");
        }
    }
}
