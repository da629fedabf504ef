using System;

namespace Taltavex.Audio.DataTypes
{
    /// <summary>
    /// Values are assigned only in the constructor, and equality and hashing both use all four
    /// durations, so instances built from equal durations compare equal.
    /// </summary>
    public class PulseIntervals : IEquatable<PulseIntervals>
    {
        public PulseIntervals(SoundDuration initialDuration, SoundDuration baseDuration, SoundDuration alteredDuration, SoundDuration transitionDuration)
        {
            InitialDuration = initialDuration;
            BaseDuration = baseDuration;
            AlteredDuration = alteredDuration;
            TransitionDuration = transitionDuration;
        }

        public SoundDuration InitialDuration { get; private set; }
        public SoundDuration BaseDuration { get; private set; }
        public SoundDuration AlteredDuration { get; private set; }
        public SoundDuration TransitionDuration { get; private set; }

        /// <summary>
        /// Compares the durations pairwise with static object.Equals, which counts two nulls as
        /// equal and otherwise calls the left value's Equals; a null argument gives false.
        /// </summary>
        public bool Equals(PulseIntervals other)
        {
            return other != null
                   && Equals(InitialDuration, other.InitialDuration)
                   && Equals(BaseDuration, other.BaseDuration)
                   && Equals(AlteredDuration, other.AlteredDuration)
                   && Equals(TransitionDuration, other.TransitionDuration);
        }

        public override bool Equals(object obj)
        {
            // The as cast turns null or any other type into null, which makes the typed overload
            // return false.
            return Equals(obj as PulseIntervals);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null duration contributes zero, so hashing works when any duration is null.
                int hash = InitialDuration != null ? InitialDuration.GetHashCode() : 0;
                // Multiplying by 397 before each XOR makes the hash depend on field order, and
                // unchecked lets the product wrap instead of throwing on overflow.
                hash = (hash * 397) ^ (BaseDuration != null ? BaseDuration.GetHashCode() : 0);
                hash = (hash * 397) ^ (AlteredDuration != null ? AlteredDuration.GetHashCode() : 0);
                hash = (hash * 397) ^ (TransitionDuration != null ? TransitionDuration.GetHashCode() : 0);
                return hash;
            }
        }

        public override string ToString()
        {
            // Doubled braces print literal braces around the four durations.
            return string.Format("{{ Initial: {0}, Base: {1}, Altered: {2}, Transition: {3} }}", InitialDuration, BaseDuration,
                                 AlteredDuration, TransitionDuration);
        }
    }
}
