using Taltavex.Audio.DataTypes;
using Taltavex.Audio.Generator;

namespace Taltavex.Audio.Player.Tasks
{
    /// <summary>
    /// Represents the TEN Task that consists of the TEN noise signal.
    /// </summary>
    public class TENNoiseTask : WidebandNoiseTaskBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TENNoiseTask"/> class.
        /// </summary>
        public TENNoiseTask()
            : base(SoundType.TENNoise)
        {
        }
    }
}
