/*
 * Kinds of audiometry, numbered from 1 with Tone.
 */
namespace Taltavex.Audiometer.Common
{
    public enum Audiometry
    {
        Tone = 1,
        Speech,
        ABLB,
        SISI,
        Bekesy,
        Free,
        SpeechLine
    }
}
