using System;

namespace Taltavex.Audio.DataTypes
{
    /// <summary>
    /// A length of sound in milliseconds; two durations of the same length are equal.
    /// </summary>
    public class SoundDuration : IEquatable<SoundDuration>
    {
        public SoundDuration(int milliseconds)
        {
            Milliseconds = milliseconds;
        }

        public int Milliseconds { get; private set; }

        public bool Equals(SoundDuration other)
        {
            return other != null && Milliseconds == other.Milliseconds;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SoundDuration);
        }

        public override int GetHashCode()
        {
            return Milliseconds;
        }

        public override string ToString()
        {
            return string.Format("{0} ms", Milliseconds);
        }
    }
}
