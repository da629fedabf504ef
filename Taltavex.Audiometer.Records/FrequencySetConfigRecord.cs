using System.Collections.Generic;

using Taltavex.Audiometer.Common;

namespace Taltavex.Audiometer.Records
{
    /// <summary>
    /// Класс, содержащий настройки самопишущего порогометра для соответствующего набора тестовых частот.
    /// </summary>
    public class FrequencySetConfigRecord
    {
        /// <summary>
        /// Тип выхода, выбранного в настройках.
        /// </summary>
        public OutputType Output { get; set; }

        /// <summary>
        /// Частота прослушивания (надпороговый тренд прослушивания), выбранная в настройках.
        /// </summary>
        public int DefaultFrequency { get; set; }

        /// <summary>
        /// Список тестовых частот, соответствующий набору тестовых частот, выбранному в настройках.
        /// </summary>
        public List<int> TestFrequencies { get; set; }

    }

}
