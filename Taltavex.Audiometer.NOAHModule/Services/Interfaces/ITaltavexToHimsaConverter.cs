using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.NOAHModule.Format;

namespace Taltavex.Audiometer.NOAHModule.Services.Interfaces
{
    /// <summary>
    /// Converts the audiometer's own data to an audiogram to be saved in NOAH.
    /// </summary>
    public interface ITaltavexToHimsaConverter
    {
        HIMSAAudiometricStandard ConvertTaltavexToHimsa(TaltavexAudiometerData source);
    }
}
