/*
 * Settings sections: main, six tone sections (general, PTA, frequencies, symbols, auto threshold,
 * screening), SISI, Bekesy, ABLB, speech, two free mode sections, and import/export.
 */
namespace Taltavex.Audiometer.Common
{
    public enum SettingsCategory
    {
        Main,
        ToneGeneral,
        TonePTA,
        ToneFrequencies,
        ToneSymbols,
        ToneAutoThreshold,
        ToneScreening,
        SISI,
        Bekesy,
        ABLB,
        Speech,
        FreeModeGeneral,
        FreeModeSymbols,
        ImportExport
    }
}
