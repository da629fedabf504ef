using Taltavex.Audio.Generator;

using Taltavex.Audio.DataTypes;

namespace Taltavex.Audio.Player.Tasks
{
    /// <summary>
    /// Represents the task that consists of the narrowband noise signal(s).
    /// </summary>
    public class NarrowbandNoiseTask : FrequencyChannelTaskBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NarrowbandNoiseTask"/> class.
        /// </summary>
        public NarrowbandNoiseTask()
            : base(SoundType.NarrowbandNoise)
        {
        }
    }
}
