/*
 * Defines value-based keys for curves. ABLB and SISI curves are keyed by channel side, free-mode
 * and speech curves by ear and number, and Bekesy curves by conduction, test type and ear. The
 * abstract base forces each subclass to override Equals and GetHashCode, so curve IDs can key
 * hash-based collections. CurvePair groups one left-ear ID with one right-ear ID and checks that
 * each sits on its stated side. XmlInclude attributes, parameterless constructors and public
 * setters let XmlSerializer round-trip any curve ID through a CurveID-typed member.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Taltavex.Audiometer.Common.Curves
{
    [XmlInclude(typeof(SISICurveID))]
    [XmlInclude(typeof(ABLBCurveID))]
    [XmlInclude(typeof(FreeModeCurveID))]
    [XmlInclude(typeof(ToneCurveID))]
    [XmlInclude(typeof(SpeechCurveID))]
    [XmlInclude(typeof(BekesyCurveID))]
    public abstract class CurveID
    {
        /// <summary>
        /// Declaring these abstract makes every concrete curve ID supply its own value equality and
        /// hash instead of inheriting reference equality.
        /// </summary>
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();
    }

    public class ABLBCurveID : CurveID, IEquatable<ABLBCurveID>
    {
        public ABLBCurveID()
        {
        }

        public ABLBCurveID(ChannelSide channel)
        {
            Channel = channel;
        }

        private ChannelSide _channel;
        public ChannelSide Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        #region IEquatable<ABLBCurveID> Members

        public bool Equals(ABLBCurveID other)
        {
            if (other == null)
                return false;

            return Channel == other.Channel;
        }

        #endregion

        public override bool Equals(object obj)
        {
            ABLBCurveID toOther = obj as ABLBCurveID;
            // The as-cast gives null for a different type, and the reference check then returns
            // false before the typed Equals runs.
            return !object.ReferenceEquals(toOther, null) && Equals(toOther);
        }

        public override int GetHashCode()
        {
            // The channel's underlying enum value is the whole hash, matching the single field
            // that Equals compares.
            return (int) Channel;
        }

        public override string ToString()
        {
            return string.Format("ABLB Curve: {0}", Channel);
        }
    }

    public class CurvePair : IEquatable<CurvePair>
    {
        public IEarCurveID LeftID { get; private set; }
        public IEarCurveID RightID { get; private set; }

        /// <summary>
        /// The sequence must hold exactly two IDs, and it may be enumerated more than once. A null
        /// sequence makes Count throw ArgumentNullException. Two IDs on the same ear pass the count
        /// check, but First then finds no match for the other ear and throws
        /// InvalidOperationException.
        /// </summary>
        public CurvePair(System.Collections.Generic.IEnumerable<IEarCurveID> curves)
        {
            if (curves.Count() != 2)
                throw new ArgumentException("CurvePair construct is not compatible");

            // Each Where picks the first ID on the matching ear, and Initialize then rechecks
            // nulls and sides.
            Initialize(curves.Where(c => c.Ear == Ear.Left).First(), curves.Where(c => c.Ear == Ear.Right).First());
        }

        public CurvePair(IEarCurveID left, IEarCurveID right)
        {
            Initialize(left, right);
        }

        /// <summary>
        /// Both constructors pass through here, so the same null and side checks apply to each. A
        /// left-ear ID passed as right, or the reverse, throws ArgumentException.
        /// </summary>
        private void Initialize(IEarCurveID left, IEarCurveID right)
        {
            if (left == null)
                throw new ArgumentNullException("left");

            if(right == null)
                throw new ArgumentNullException("right");

            if (left.Ear != Ear.Left)
                throw new ArgumentException("Wrong left curveID");

            if (right.Ear != Ear.Right)
                throw new ArgumentException("Wrong left curveID");

            LeftID = left;
            RightID = right;
        }

        #region IEquatable<CurvePair> Members

        public bool Equals(CurvePair other)
        {
            if (other == null)
                return false;

            // Initialize guarantees both IDs are non-null. For the curve types here, the stored
            // IDs' own Equals requires the same concrete type, so a pair matches only when both
            // sides are the same kind of curve with equal fields.
            return LeftID.Equals(other.LeftID) && RightID.Equals(other.RightID);
        }

        #endregion

        public override bool Equals(object obj)
        {
            CurvePair toOther = obj as CurvePair;
            return !object.ReferenceEquals(toOther, null) && Equals(toOther);
        }
    }

    public class FreeModeCurveID : CurveID, IEquatable<FreeModeCurveID>, IEarCurveID, INumberCurveID
    {
        public FreeModeCurveID()
        {            
        }

        public FreeModeCurveID(Ear ear, int number)
        {
            Ear = ear;
            Number = number;
        }

        private Ear _ear;
        public Ear Ear
        {
            get { return _ear; }
            set { _ear = value; }
        }

        private int _number;
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        #region IEquatable<FreeModeCurveID> Members

        public bool Equals(FreeModeCurveID other)
        {
            if (other == null)
                return false;

            return Ear == other.Ear && Number == other.Number;
        }

        #endregion

        public override bool Equals(object obj)
        {
            FreeModeCurveID toOther = obj as FreeModeCurveID;
            return !object.ReferenceEquals(toOther, null) && Equals(toOther);
        }

        public override int GetHashCode()
        {
            // For example, an Ear value of 1 and Number 3 give 1 * 24 + 3 = 27. Numbers 0 to 23
            // under different ears never share a hash, because the ear values sit 24 apart.
            return ((int)Ear * 24) + Number;
        }

        public override string ToString()
        {
            // Ear and number are joined with no separator, so Ear.Left with 3 gives "FreeMode
            // Curve number: Left3".
            return string.Format("FreeMode Curve number: {0}{1}", Ear, Number);
        }
    }


    public class SISICurveID : CurveID, IEquatable<SISICurveID>
    {
        public SISICurveID()
        {
        }

        public SISICurveID(ChannelSide channel)
        {
            Channel = channel;
        }

        private ChannelSide _channel;
        public ChannelSide Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        #region IEquatable<SISICurveID> Members

        public bool Equals(SISICurveID other)
        {
            if (other == null)
                return false;

            return Channel == other.Channel;
        }

        #endregion

        public override bool Equals(object obj)
        {
            SISICurveID toOther = obj as SISICurveID;
            return !object.ReferenceEquals(toOther, null) && Equals(toOther);
        }

        public override int GetHashCode()
        {
            return (int)Channel;
        }

        public override string ToString()
        {
            return string.Format("SISI Curve: {0}", Channel);
        }
    }

    public class SpeechCurveID : CurveID, IEquatable<SpeechCurveID>, IEarCurveID, INumberCurveID
    {
        public SpeechCurveID()
        {
        }

        public SpeechCurveID(Ear ear, int number)
        {
            Number = number;
            Ear = ear;
        }

        private int _number;
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        private Ear _ear;
        public Ear Ear
        {
            get { return _ear; }
            set { _ear = value; }
        }

        public override int GetHashCode()
        {
            // Only Number feeds the hash, so left and right curves with the same number collide,
            // and Equals still separates them by ear.
            return Number;
        }

        #region IEquatable<SpeechCurveID> Members

        public bool Equals(SpeechCurveID other)
        {
            if (other == null)
                return false;

            return Ear == other.Ear && Number == other.Number;
        }

        #endregion

        public override bool Equals(object obj)
        {
            SpeechCurveID toOther = obj as SpeechCurveID;
            return !object.ReferenceEquals(toOther, null) && Equals(toOther);
        }

        public override string ToString()
        {
            return string.Format("Speech Curve number: {0}{1}", Ear, Number);
        }
    }

    public class BekesyCurveID : CurveID, IEquatable<BekesyCurveID>, IEarCurveID
    {
        public BekesyCurveID()
        {
        }

        public BekesyCurveID(Conduction conduction, TestType test, Ear ear)
        {
            Conduction = conduction;
            Test = test;
            Ear = ear;
        }
	
        private Conduction _conduction;
        public Conduction Conduction
        {
            get { return _conduction; }
            set { _conduction = value; }
        }

        private TestType _test;
        public TestType Test
        {
            get { return _test; }
            set { _test = value; }
        }

        private Ear _ear;
        public Ear Ear
        {
            get { return _ear; }
            set { _ear = value; }
        }

        public bool Equals(BekesyCurveID other)
        {
            if (other == null)
                return false;

            return Test == other.Test && Conduction == other.Conduction && Ear == other.Ear;
        }

        public override bool Equals(object obj)
        {
            BekesyCurveID toOther = obj as BekesyCurveID;
            return !object.ReferenceEquals(toOther, null) && Equals(toOther);
        }

        public override int GetHashCode()
        {
            // Adding the three values loses which field each came from. For example, values 0, 1,
            // 2 and 2, 1, 0 both hash to 103, and Equals then tells them apart field by field.
            return ((int)Conduction) + ((int)Test) + ((int)Ear) + 100;
        }

        public override string ToString()
        {
            return string.Format("Bekesy Curve: {0}, {1}, {2}", Conduction, Test, Ear);
        }
    }
}
