/*
 * Each window has its own power of two from 1 to 4096, so one value can hold several windows
 * combined bitwise; None is zero.
 */
namespace Taltavex.Audiometer.Common
{
    public enum WindowName
    {
        None = 0,
        MainWindow = 1,
        PrintingWindow = 2,
        SettingsWindow = 4,
        SISITestWindow = 8,
        SpeechTestWindow = 16,
        DeviceWindow = 32,
        SpeechSourceSelectionWindow = 64,
        CalibrationWindow = 128,
        SpeechLineInputTestWindow = 256,
        AutoThresholdTestWindow = 512,
        BekesyTestWindow = 1024,
        GapTestWindow = 2048,
        ScreeningTestWindow = 4096
    }
}
