/*
 * Printable report parts: tone and Bekesy audiograms per side or common, the ABLB laddergram and
 * the SISI tables.
 */
namespace Taltavex.Audiometer.Common
{
    public enum PrintableElement
    {
        ToneAudiogramsLeftRight = 1,
        ToneAudiogramCommon,
        ABLBLaddergram,
        SISITables,
        BekesyAudiogramsLeftRight,
        BekesyAudiogramCommon
    }
}
