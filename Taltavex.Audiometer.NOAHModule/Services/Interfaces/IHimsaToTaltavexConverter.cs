using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.NOAHModule.Format;

namespace Taltavex.Audiometer.NOAHModule.Services.Interfaces
{
    /// <summary>
    /// Converts an audiogram read from NOAH to the audiometer's own data.
    /// </summary>
    public interface IHimsaToTaltavexConverter
    {
        TaltavexAudiometerData ConvertHimsaToTaltavex(HIMSAAudiometricStandard source);
    }
}
