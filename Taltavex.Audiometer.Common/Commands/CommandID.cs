/*
 * Defines the identifiers for commands in two shapes: a single ID and a double ID. A single ID
 * names either a common command or a channel command aimed at a target. A double ID pairs a start
 * single ID with an end single ID. Each concrete ID compares by value over its fields and builds
 * its hash code from the same fields, so IDs can serve as dictionary keys or be compared after an
 * XML round trip. Every class keeps a parameterless constructor and public setters, which
 * XmlSerializer needs to rebuild it.
 */
using System;
using System.Xml.Serialization;

namespace Taltavex.Audiometer.Common.Commands
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read any of these subclasses through a
    /// CommandID-typed member, recording the concrete type in the XML.
    /// </summary>
    [XmlInclude(typeof(DoubleCommandID))]
    [XmlInclude(typeof(SingleCommandID))]
    [XmlInclude(typeof(CommonCommandID))]
    [XmlInclude(typeof(ChannelCommandID))]
    public abstract class CommandID
    {
    }

    public abstract class SingleCommandID : CommandID
    {

    }

    public class ChannelCommandID : SingleCommandID, IEquatable<ChannelCommandID>
    {
        public ChannelCommandID()
        {
        }

        public ChannelCommandID(ChannelCommandName name, ChannelTarget target)
        {
            Name = name;
            Target = target;
        }

        private ChannelCommandName _name;
        public ChannelCommandName Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private ChannelTarget _target;
        public ChannelTarget Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public bool Equals(ChannelCommandID other)
        {
            if (other == null)
                return false;

            return Name == other.Name && Target == other.Target;
        }

        public override bool Equals(object obj)
        {
            ChannelCommandID other = obj as ChannelCommandID;
            // The as-cast yields null for null and for any other type, and the typed Equals turns
            // that null into false.
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Built from the same values Equals compares, so equal IDs hash alike.
            return ((int)Name) * 31 + ((int)Target);
        }

        public override string ToString()
        {
            return String.Format(@"c:{0} t:{1}", Name, Target);
        }
    }

    public class DoubleCommandID : CommandID, IEquatable<DoubleCommandID>
    {
        public DoubleCommandID()
        {
        }

        /// <summary>
        /// Both parts must be non-null, but the parameterless constructor skips this check, so
        /// after XML loading StartID and EndID must be set before Equals or GetHashCode, which
        /// dereference them.
        /// </summary>
        public DoubleCommandID(SingleCommandID startID, SingleCommandID endID)
        {
            if (startID == null)
                throw new ArgumentNullException("startID");

            if (endID == null)
                throw new ArgumentNullException("endID");

            StartID = startID;
            EndID = endID;
        }

        private SingleCommandID _startID;
        public SingleCommandID StartID
        {
            get { return _startID; }
            set { _startID = value; }
        }

        private SingleCommandID _endID;
        public SingleCommandID EndID
        {
            get { return _endID; }
            set { _endID = value; }
        }

        public bool Equals(DoubleCommandID other)
        {
            if (other == null)
                return false;

            // Equality defers to each part's own Equals, so a ChannelCommandID start never matches
            // a CommonCommandID start even when their underlying numeric values agree.
            return StartID.Equals(other.StartID) && EndID.Equals(other.EndID);
        }

        public override bool Equals(object obj)
        {
            DoubleCommandID other = obj as DoubleCommandID;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // For example, part hashes 4 and 7 give 4 * 31 + 7 = 131, while the swapped order
            // gives 7 * 31 + 4 = 221, so the multiplier keeps start and end distinguishable.
            return StartID.GetHashCode() * 31 + EndID.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format(@"f:{0} t:{1}", StartID, EndID);
        }
    }

    public class CommonCommandID : SingleCommandID, IEquatable<CommonCommandID>
    {
        public CommonCommandID()
        {
        }

        public CommonCommandID(CommonCommandName name)
        {
            Name = name;
        }

        private CommonCommandName _name;
        public CommonCommandName Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Equals(CommonCommandID other)
        {
            if (other == null)
                return false;

            return Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            CommonCommandID other = obj as CommonCommandID;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            return (int)Name;
        }

        public override string ToString()
        {
            return String.Format(@"c:{0}", Name);
        }
    }
}
