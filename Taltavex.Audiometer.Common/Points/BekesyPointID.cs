/*
 * Identifies a Bekesy point by its curve, status and masking flag, comparing and hashing by value
 * through the curve id's own Equals and GetHashCode.
 */
using System;
using Taltavex.Audiometer.Common.Curves;

namespace Taltavex.Audiometer.Common.Points
{
    public class BekesyPointID : PointID, IEquatable<BekesyPointID>
    {
        public PointStatus Status { get; set; }
        public bool IsMasked { get; set; }

        public BekesyPointID() { }

        public BekesyPointID(BekesyCurveID curve, PointStatus status, bool isMasked)
        {
            CurveID = curve;
            Status = status;
            IsMasked = isMasked;
        }

        public bool Equals(BekesyPointID other)
        {
            if (other == null)
                return false;
            // Curve comparison is left to the curve id, so two points match only when their
            // curves, status and masking all agree.
            return CurveID.Equals(other.CurveID)
                && Status == other.Status
                && IsMasked == other.IsMasked;
        }

        public override bool Equals(object obj)
        {
            BekesyPointID casted = obj as BekesyPointID;
            return !ReferenceEquals(casted, null) && Equals(casted);
        }

        public override int GetHashCode()
        {
            // Masking adds 0 or 1 and everything else is doubled above it: masked, status value 1
            // and curve hash 4 give 1 + 2 * (1 + 3 * 4) = 27, so flipping only the mask changes
            // the hash by one.
            return (IsMasked ? 1 : 0)
                 + 2 * (((int)Status)
                 + 3 * CurveID.GetHashCode());
        }

        public override string ToString()
        {
            return String.Format("-Bekesy- {0}, {1}, IsMasked:{2}",
                CurveID,
                Status,
                IsMasked);
        }
    }
}
