using System.Collections.Generic;
using System.Linq;

using Taltavex.Audio.DataTypes;
using Taltavex.Audiometer.Common;

namespace Taltavex.Audiometer.Records
{
    /// <summary>
    /// Class that contain configuration parameters of single channel.
    /// </summary>
    public class SingleChannelConfigRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleChannelConfigRecord"/> class.
        /// </summary>
        public SingleChannelConfigRecord()
        {
            // Defaults are set in the constructor so a freshly created record starts with every
            // stimulus and output type enabled and pulse on; properties that are not assigned
            // later keep these values.
            SetDefaultValues();
        }

        #region Methods

        /// <summary>
        /// Sets values by default.
        /// </summary>
        private void SetDefaultValues()
        {
            // Each enabled list is a new List built from all values of the enum, so changing it on
            // one record leaves other records unaffected.
            this.EnabledStimuli = Enums.Values<Stimulus>().ToList();
            this.EnabledOutputTypes = Enums.Values<OutputType>().ToList();
            // DefaultStimulus stays null here, so no default stimulus is selected until one is
            // assigned.
            this.IsPulseEnabled = true;
        }

        #endregion

        /// <summary>
        /// Единицы дБуровня, выбранные в настройках.
        /// </summary>
        public DecibelMode Unit { get; set; }

        /// <summary>
        ///  Признак того, активен ли канал.
        /// </summary>
        public bool IsChannelEnabled { get; set; }

        /// <summary>
        /// Список включенных стимулов.
        /// </summary>
        public List<Stimulus> EnabledStimuli { get; set; }

        /// <summary>
        /// Список включенных типов выходов.
        /// </summary>
        public List<OutputType> EnabledOutputTypes { get; set; }

        /// <summary>
        /// Признак того, что импульс вклчен.
        /// </summary>
        public bool IsPulseEnabled { get; set; }

        /// <summary>
        /// Стимул, выбранный по умолчанию.
        /// </summary>
        public Stimulus? DefaultStimulus { get; set; }

    }

}
