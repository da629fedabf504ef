/*
 * Identifies a tone curve by its conduction, test type and ear, with value equality over exactly
 * those three fields, so ids built separately compare and hash alike; ToString joins the three
 * with dashes.
 */
using System;

namespace Taltavex.Audiometer.Common.Curves
{
    public class ToneCurveID : CurveID, IEquatable<ToneCurveID>, IEarCurveID
    {
        public Conduction Conduction { get; set; }
        public TestType Test { get; set; }
        public Ear Ear { get; set; }

        public ToneCurveID() { }

        public ToneCurveID(Conduction conduction, TestType test, Ear ear)
        {
            Conduction = conduction;
            Test = test;
            Ear = ear;
        }

        public bool Equals(ToneCurveID other)
        {
            if (other == null)
                return false;
            return Test == other.Test
                && Conduction == other.Conduction
                && Ear == other.Ear;
        }

        public override bool Equals(object obj)
        {
            ToneCurveID casted = obj as ToneCurveID;
            return !ReferenceEquals(casted, null) && Equals(casted);
        }

        /// <summary>
        /// Sums the three enum values, so equal ids always hash equal; different ids whose values
        /// add up to the same total also share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ((int)Conduction) + ((int)Test) + ((int)Ear);
        }

        public override string ToString()
        {
            return String.Format("{0}-{1}-{2}", Conduction, Test, Ear);
        }
    }
}
