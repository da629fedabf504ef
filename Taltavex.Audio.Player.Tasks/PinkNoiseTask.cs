using Taltavex.Audio.DataTypes;

namespace Taltavex.Audio.Player.Tasks
{
    /// <summary>
    /// Represents Pink Noise task that consists of pink noise signal.
    /// </summary>
    public class PinkNoiseTask : WidebandNoiseTaskBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PinkNoiseTask"/> class.
        /// </summary>
        public PinkNoiseTask()
            : base(SoundType.PinkNoise)
        {
        }
    }
}
