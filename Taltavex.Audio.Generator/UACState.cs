/*
 * Keeps an in-memory mirror of a USB audio device's settings and writes it to the device. The
 * mirror covers mixer gains, playback volume, balance, converter and output-mode registers,
 * upstream settings, relay and diode bytes, and two GPIO bytes. Callers edit a copy through
 * range-checked properties and bit setters. SaveToDevice then compares it with another instance
 * that mirrors what the device holds, refuses unsafe GPIO combinations, and writes only the
 * registers that differ. LoadFromDevice reads most of these values back. Limits and bit masks are
 * static fields set once in the static constructor. The static m_HasRelays flag, shared by all
 * instances, records whether the last relay I2C access worked, and the relay members use it to
 * choose between the relay byte and the GPIO lines.
 */
using System;
using Taltavex.Audio.DataTypes;
using Taltavex.Audio.Device;

namespace Taltavex.Audio.Generator
{
public class UACState
{
    #region Fields
    /// <summary>
    /// Mixer gains and playback volume are held in dB, from UAC_MIXER_MIN_VOLUME to
    /// UAC_MIXER_MAX_VOLUME (-115..12). They are encoded into register form only when written.
    /// </summary>
    private int m_ADCMixerGain;
    private int m_USBMixerGain;
    private int m_I2SMixerGain;
    private int m_playbackVolume;
    /// <summary>
    /// Signed balance from -128 to 127, the range an sbyte cast can restore in LoadBalance.
    /// </summary>
    private int m_balance;
    /// <summary>
    /// Relay and diode bitmasks are kept with set bits meaning on. The I2C helpers invert them on
    /// each transfer.
    /// </summary>
    private byte m_relays;
    private byte m_diodes;
    /// <summary>
    /// Register 1 as raw bits: ADC on bits 0x8 and 0x10, LINEL/MIC select 0x20, microphone gain in
    /// bits 6..9, right ADC gain in bits 10..13 and left ADC gain in bits 14..17.
    /// </summary>
    private uint m_converterConfig;
    private uint m_USBUpstreamSourceSelector;
    private uint m_InputModeSetting;
    /// <summary>
    /// Register 9. The sample frequency occupies bits 2..17.
    /// </summary>
    private uint m_USBUpstream;
    /// <summary>
    /// Register 14. Bit 0x20000 is DAC mono and bit 0x10000 inverts the right channel.
    /// </summary>
    private uint m_DAOutputMode;
    /// <summary>
    /// Low GPIO byte at UAC_GPIO_MIC_AND_TURBO_ADDR. The turbo lines read as on when their bit is
    /// clear.
    /// </summary>
    private byte m_GPIOState;
    /// <summary>
    /// High GPIO byte at UAC_GPIO_HIGH_ADDR. It holds the highpass filter bits and, when there is
    /// no relay board, the GPIO4 relay line.
    /// </summary>
    private byte m_GPIOState_high;
    private DateTime m_SilenceTime;
    private bool m_MicSwitchSwapped;

    /// <summary>
    /// Static, so every instance sees the outcome of the most recent relay read or write on any
    /// device. It starts true.
    /// </summary>
    private static bool m_HasRelays;
    private static int UAC_DIODES_ADDR;
    private static int UAC_RELAYS_ADDR;
    private static int UAC_GPIO_MIC_AND_TURBO_ADDR;
    private static int UAC_GPIO_HIGH_ADDR;
    private static byte UAC_TURBO_LEFT_PRIMARY_BIT;
    private static byte UAC_PROBE_BIT;
    private static byte UAC_TURBO_RIGHT_PRIMARY_BIT;
    private static byte UAC_MIC_SWITCH_BIT;
    private static byte UAC_LP_SWITCH_BIT;
    private static byte UAC_TURBO_LEFT_SECONDARY_BIT;
    private static byte UAC_TURBO_RIGHT_SECONDARY_BIT;
    private static byte UAC_LED_INS_R;
    private static byte UAC_LED_INS_L;
    private static bool UAC_LED_INS_ON;
    private static bool UAC_LED_INS_OFF;
    private static byte UAC_MIKROSMART_BONE;
    private static bool UAC_MIKROSMART_BONE_ON;
    private static bool UAC_MIKROSMART_BONE_OFF;
    private static byte UAC_HIGHPASS_FILTER_BIT;
    private static byte UAC_PATIENT_BUTTON_BIT;
    private static uint UAC_CONVERTER_ADC_RIGHT_BIT;
    private static uint UAC_CONVERTER_ADC_LEFT_BIT;
    private static uint UAC_CONVERTER_LINEL_MIC_SELECT_BIT;
    private static uint UAC_ADC_MONO_BIT;

    /// <summary>
    /// GPIO8 to GPIO11 reuse the bit values of GPIO3 to GPIO6, so a mask alone does not tell which
    /// GPIO byte it belongs to.
    /// </summary>
    public static byte GPIO0;
    public static byte GPIO1;
    public static byte GPIO2;
    public static byte GPIO3;
    public static byte GPIO4;
    public static byte GPIO5;
    public static byte GPIO6;
    public static byte GPIO7;
    public static byte GPIO8;
    public static byte GPIO9;
    public static byte GPIO10;
    public static byte GPIO11;

    public static int UAC_MIXER_MIN_VOLUME;
    public static int UAC_MIXER_MAX_VOLUME;
    public static int UAC_BALANCE_MIN;
    public static int UAC_BALANCE_MAX;
    public static int UAC_ADC_GAIN_X2_MIN;
    public static int UAC_ADC_GAIN_X2_MAX;
    public static int UAC_MIC_GAIN_X2_MIN;
    public static int UAC_MIC_GAIN_X2_MAX;
    public static int UAC_RECORDING_MIN_VOLUME;
    public static int UAC_RECORDING_MAX_VOLUME;
    #endregion
    //==================================================================================

    #region Register value methods
    private static uint DbToRegisterVolume( int dbValue ) {
        // Volume encoding is (dB + 115) shifted left by 10. For example, -115 gives 0, 0 gives 115
        // << 10 = 117760, and 12 gives 127 << 10.
        if (dbValue < UAC_MIXER_MIN_VOLUME || dbValue > UAC_MIXER_MAX_VOLUME) {
            throw new ArgumentException("Mixer volume not in range");
        }
        return ((uint) (dbValue+115)) << 10;
    }

    /// <summary>
    /// Inverse of DbToRegisterVolume: drop the low 10 bits and subtract 115, so 117760 gives 0 dB.
    /// </summary>
    private static int RegisterToDbVolume( uint registerValue ) {
        return (int) (registerValue >> 10) - 115;
    }

    /// <summary>
    /// Sets or clears every bit present in highlightedBit, leaving all other bits of value
    /// unchanged.
    /// </summary>
    private static uint SetBit(uint value, uint highlightedBit, bool set) {
        if (set) {
            return value | highlightedBit;
        } else {
            return (~highlightedBit) & value;
        }
    }

    private static byte SetBit(byte value, byte highlightedBit, bool set) {
        if (set) {
            return (byte)(value | highlightedBit);
        } else {
            return (byte)((~highlightedBit) & value);
        }
    }

    /// <summary>
    /// True if any bit of the mask is set, not only when all of them are.
    /// </summary>
    private static bool GetBit(uint value, uint highlightedBit) {
        return (value & highlightedBit) != 0;
    }

    private static bool GetBit(byte value, byte highlightedBit) {
        return (value & highlightedBit) != 0;
    }
    #endregion
    //==================================================================================

    #region Active values range checking
    private static void CheckVolumeRange( int dbValue ) {
        // Each Check method throws ArgumentException when the value falls outside its inclusive
        // static limits. Properties call them before changing any field.
        if (dbValue < UAC_MIXER_MIN_VOLUME || dbValue > UAC_MIXER_MAX_VOLUME) {
            throw new ArgumentException("Mixer volume not in range");
        }
    }

    private static void CheckBalanceRange( int value ) {
        if (value < UAC_BALANCE_MIN || value > UAC_BALANCE_MAX) {
            throw new ArgumentException("Balance not in range");
        }
    }

    /// <summary>
    /// Limits are in half-dB steps, from -6 to 39, matching the x2 naming used by the ADC gain
    /// setter.
    /// </summary>
    private static void CheckADCGainRange( int dbValuex2 ) {
        if (dbValuex2 < UAC_ADC_GAIN_X2_MIN || dbValuex2 > UAC_ADC_GAIN_X2_MAX) {
            throw new ArgumentException("ADC gain not in range");
        }
    }

    private static void CheckMicGainRange( int dbValuex2 ) {
        if (dbValuex2 < UAC_MIC_GAIN_X2_MIN || dbValuex2 > UAC_MIC_GAIN_X2_MAX) {
            throw new ArgumentException("Microphone gain not in range");
        }
    }

    private static void CheckRecordingVolumeRange( int dbValue ) {
        if (dbValue < UAC_RECORDING_MIN_VOLUME || dbValue > UAC_RECORDING_MAX_VOLUME) {
            throw new ArgumentException("Recording volume not in range");
        }
    }
    #endregion
    //==================================================================================

    #region Device register access
    private static void SaveADCMixerGain( UACDevice device, int dbValue ) {
        // The Save and Load helpers repeat the encodings that SaveToDevice and LoadFromDevice
        // apply inline, each on a fixed register number: 5 ADC mix, 6 USB mix, 7 I2S mix, 16
        // playback.
        if (dbValue < UAC_MIXER_MIN_VOLUME || dbValue > UAC_MIXER_MAX_VOLUME) {
            throw new ArgumentException("Mixer volume not in range");
        }
        device.SetXDFP(5, ((uint) (dbValue+115)) << 10);
    }

    private static int LoadADCMixerGain( UACDevice device ) {
        return (int) (device.GetXDFP(5) >> 10) - 115;
    }

    private static void SaveUSBMixerGain( UACDevice device, int dbValue ) {
        if (dbValue < UAC_MIXER_MIN_VOLUME || dbValue > UAC_MIXER_MAX_VOLUME) {
            throw new ArgumentException("Mixer volume not in range");
        }
        device.SetXDFP(6, ((uint)(dbValue+115)) << 10);
    }

    private static int LoadUSBMixerGain( UACDevice device ) {
        return (int) (device.GetXDFP(6) >> 10) - 115;
    }

    private static void SaveI2SMixerGain( UACDevice device, int dbValue ) {
        if (dbValue < UAC_MIXER_MIN_VOLUME || dbValue > UAC_MIXER_MAX_VOLUME) {
            throw new ArgumentException("Mixer volume not in range");
        }
        device.SetXDFP(7, ((uint)(dbValue+115)) << 10);
    }

    private static int LoadI2SMixerGain( UACDevice device ) {
        return (int) (device.GetXDFP(7) >> 10) - 115;
    }

    private static void SavePlaybackVolume( UACDevice device, int dbValue ) {
        if (dbValue < UAC_MIXER_MIN_VOLUME || dbValue > UAC_MIXER_MAX_VOLUME) {
            throw new ArgumentException("Mixer volume not in range");
        }
        device.SetXDFP(16, ((uint)(dbValue+115)) << 10);
    }

    private static int LoadPlaybackVolume( UACDevice device ) {
        return (int) (device.GetXDFP(16) >> 10) - 115;
    }

    /// <summary>
    /// Negative balance values wrap when cast to uint. For example, -1 becomes 0xFFFFFC00 once
    /// shifted.
    /// </summary>
    private static void SaveBalance( UACDevice device, int value ) {
        device.SetXDFP(17, ((uint)value) << 10);
    }

    /// <summary>
    /// Only the low 8 bits of the shifted register survive the sbyte cast. For example, 0xFFFFFC00
    /// &gt;&gt; 10 leaves a low byte of 0xFF, which reads as -1.
    /// </summary>
    private static int LoadBalance( UACDevice device ) {
        return (sbyte) (device.GetXDFP(17) >> 10);
    }

    private static void SaveDAOutputMode( UACDevice device, uint registerValue ) {
        device.SetXDFP(14, registerValue);
    }

    private static uint LoadDAOutputMode( UACDevice device ) {
        return device.GetXDFP(14);
    }

    private static void SaveConverterConfig( UACDevice device, uint registerValue ) {
        device.SetXDFP(1, registerValue);
    }

    private static uint LoadConverterConfig( UACDevice device ) {
        return device.GetXDFP(1);
    }

    private static void SaveUSBUpstreamSourceSelector( UACDevice device, uint registerValue ) {
        device.SetXDFP(3, registerValue);
    }

    private static int LoadUSBUpstreamSourceSelector( UACDevice device ) {
        return (int) device.GetXDFP(3);
    }

    private static void SaveUSBUpstream( UACDevice device, uint registerValue ) {
        device.SetXDFP(9, registerValue);
    }

    private static uint LoadUSBUpstream( UACDevice device ) {
        return device.GetXDFP(9);
    }

    private static void SaveInputModeSetting( UACDevice device, uint registerValue ) {
        device.SetXDFP(8, registerValue);
    }

    private static uint LoadInputModeSetting( UACDevice device ) {
        return device.GetXDFP(8);
    }

    /// <summary>
    /// I2C address 33 is 0x21, the value UAC_RELAYS_ADDR holds. The byte is written inverted. A
    /// device exception is caught and recorded in m_HasRelays, so the relay members switch to the
    /// GPIO lines instead of failing.
    /// </summary>
    private static void SaveRelays( UACDevice device, byte bitmask ) {
        try {
            device.SetI2CByte(33, 0, 0, (byte) ~bitmask);
            m_HasRelays = true;
        } catch (AudioDeviceException) {
            m_HasRelays = false;
        }
    }

    /// <summary>
    /// Inverts the read byte back, so a set bit again means on. When the read fails it clears
    /// m_HasRelays and returns 0.
    /// </summary>
    private static byte LoadRelays( UACDevice device ) {
        try {
            byte state = device.GetI2CByte(33, 0, 0);
            m_HasRelays = true;
            return (byte) ~state;
        } catch (AudioDeviceException) {
            m_HasRelays = false;
            return 0;
        }
    }

    /// <summary>
    /// Uses I2C address 32 (0x20, the UAC_DIODES_ADDR value) with the same inversion as relays.
    /// Failures are swallowed without touching m_HasRelays.
    /// </summary>
    private static void SaveDiodes( UACDevice device, byte bitmask ) {
        try {
            device.SetI2CByte(32, 0, 0, (byte) ~bitmask);
        } catch (AudioDeviceException) {
            // Don't care if it fails
        }
    }

    /// <summary>
    /// A failed read yields 0, so every diode appears off in the mirror.
    /// </summary>
    private static byte LoadDiodes( UACDevice device ) {
        try {
            byte state = device.GetI2CByte(32, 0, 0);
            return (byte) ~state;
        } catch (AudioDeviceException) {
            return 0;
        }
    }

    private static byte LoadGPIO( UACDevice device, int addr ) {
        return device.GetUACBMem(addr);
    }

    /// <summary>
    /// Resets the mirror to defaults without touching the device. setMax only chooses between 0 dB
    /// and minimum for the USB mix and playback, and between maximum and minimum microphone gain.
    /// The GPIO defaults clear LP switch GPIO5 and set GPIO6 and GPIO7, so both secondary turbos
    /// are off and IsSafe holds.
    /// </summary>
    void SetDefault(bool setMax) {
        m_I2SMixerGain = 0;

        // The mask clears bits 10, 12, 13, 14, 16 and 17, and 0x8800 then sets bits 11 and 15.
        // This leaves a value of 2 in both 4-bit ADC gain fields, which GetADCAmplifierGain reads
        // as (2 - 2) * 3 = 0.
        uint converterConfig = m_converterConfig & 0xFFFC8BFF; // ADC amplifier gain 0 dB on both channels
        converterConfig |= 0x8800;
        m_converterConfig = converterConfig;

        if (setMax) {
            m_USBMixerGain = 0;
            m_playbackVolume = 0;
        } else {
            m_USBMixerGain = UAC_MIXER_MIN_VOLUME;
            m_playbackVolume = UAC_MIXER_MIN_VOLUME;
        }

        m_balance = 0;

        m_MicSwitchSwapped = false;

        // set default gpio
        byte gpio = m_GPIOState;
        gpio |= GPIO4;
        gpio &= (byte)~GPIO5;
        gpio |= GPIO1;
        gpio |= GPIO6;
        gpio |= GPIO3;
        m_GPIOState = SetBit(gpio, GPIO7, true);

        byte gpioHigh = m_GPIOState_high;
        gpioHigh &= (byte)~UAC_HIGHPASS_FILTER_BIT;
        m_GPIOState_high = gpioHigh;

        // With m_HasRelays false, each enum value goes through the GPIO mapping in SetRelayState.
        // The final GPIO0 and GPIO4 bits then depend on the order in which Enum.GetValues returns
        // the relays.
        foreach (Relay relay in Enum.GetValues(typeof(Relay))) {
            SetRelayState(relay, false);
        }
        foreach (Diode diode in Enum.GetValues(typeof(Diode))) {
            SetDiodeState(diode, false);
        }

        m_USBUpstreamSourceSelector = 0;

        // ADC setup
        m_ADCMixerGain = UAC_MIXER_MIN_VOLUME;
        m_converterConfig |= UAC_CONVERTER_LINEL_MIC_SELECT_BIT;
        m_InputModeSetting |= UAC_ADC_MONO_BIT;
        m_DAOutputMode &= ~( 0x20000u | 0x10000u ); // DAC stereo, right channel not inverted
        m_converterConfig |= UAC_CONVERTER_ADC_LEFT_BIT; // active left
        if (setMax) {
            // Field value 15 in bits 6..9, which MicrophoneGain reads as (15 + 14) * 3 = 87, the
            // upper limit. Clearing the field gives 42, the lower limit.
            m_converterConfig |= (15<<6); // maximum microphone gain
        } else {
            m_converterConfig &= ~(15u<<6); // minimum microphone gain
        }
    }
    #endregion
    //==================================================================================

    #region Constructors
    public UACState(UACState source)
    {
        // Copies every register mirror, the GPIO state and the mic switch swap, so saving the copy
        // writes the same device state as the source.
        m_ADCMixerGain = source.m_ADCMixerGain;
        m_USBMixerGain = source.m_USBMixerGain;
        m_I2SMixerGain = source.m_I2SMixerGain;
        m_playbackVolume = source.m_playbackVolume;
        m_balance = source.m_balance;
        m_relays = source.m_relays;
        m_diodes = source.m_diodes;
        m_converterConfig = source.m_converterConfig;
        m_DAOutputMode = source.m_DAOutputMode;
        m_GPIOState = source.m_GPIOState;
        m_GPIOState_high = source.m_GPIOState_high;
        m_SilenceTime = source.m_SilenceTime;
        m_InputModeSetting = source.m_InputModeSetting;
        m_USBUpstream = source.m_USBUpstream;
        m_USBUpstreamSourceSelector = source.m_USBUpstreamSourceSelector;
        m_MicSwitchSwapped = source.m_MicSwitchSwapped;
    }

    /// <summary>
    /// Used to build a default target state. m_converterConfig must be seeded before SetDefault
    /// because SetDefault only edits bits of it. Starting from 0x3B, the result is 0x883B, or
    /// 0x8BFB with setMax. The right ADC bit 0x8 from the seed stays set.
    /// </summary>
    internal UACState( int sampleFrequency, bool setMax )
    {
        m_converterConfig = 0x3B;
        m_SilenceTime = DateTime.MinValue;
        SetDefault(setMax);
        // The sample frequency takes the 16 bits from bit 2 up; mask 0xFFFC0003 keeps bits 0..1
        // and bit 18 upward. Example: 48000 << 2 = 192000.
        m_USBUpstream = (m_USBUpstream & 0xFFFC0003) | (uint)(sampleFrequency << 2);
    }
    #endregion
    //==================================================================================

    #region Communication methods
    internal void SaveToDevice( UACDevice device, UACState currentState )
    {
        #region Save all set values to device, if different from device
        // The safety check runs before any write, so an unsafe state changes nothing on the
        // device. A range failure further down throws after the earlier registers have already
        // been written.
        if (!IsSafe()) {
            throw new InvalidOperationException("Attempted to set an unsafe device state");
        }

        int newValue;

        newValue = m_ADCMixerGain;
        // Each value is written only when it differs from currentState. currentState must
        // therefore mirror the device, or changes are skipped.
        if (newValue != currentState.m_ADCMixerGain) {
            CheckVolumeRange(newValue);
            device.SetXDFP(5, ((uint) (newValue+115)) << 10);
        }

        newValue = m_USBMixerGain;
        if (newValue != currentState.m_USBMixerGain) {
            CheckVolumeRange(newValue);
            device.SetXDFP(6, ((uint)(newValue+115)) << 10);
        }

        newValue = m_I2SMixerGain;
        if (newValue != currentState.m_I2SMixerGain) {
            CheckVolumeRange(newValue);
            device.SetXDFP(7, ((uint)(newValue+115)) << 10);
        }

        newValue = m_playbackVolume;
        if (newValue != currentState.m_playbackVolume) {
            CheckVolumeRange(newValue);
            device.SetXDFP(16, ((uint)(newValue+115)) << 10);
        }

        newValue = m_balance;
        if (newValue != currentState.m_balance)
            device.SetXDFP(17, ((uint)newValue) << 10);

        uint newRegisterValue;

        newRegisterValue = m_DAOutputMode;
        if (newRegisterValue != currentState.m_DAOutputMode)
            device.SetXDFP(14, newRegisterValue);

        newRegisterValue = m_converterConfig;
        if (newRegisterValue != currentState.m_converterConfig)
            device.SetXDFP(1, newRegisterValue);

        newRegisterValue = m_USBUpstream;
        if (newRegisterValue != currentState.m_USBUpstream)
            device.SetXDFP(9, newRegisterValue);

        byte newByteValue;

        newByteValue = m_diodes;
        if (newByteValue != currentState.m_diodes)
            SaveDiodes(device, newByteValue);

        // The low GPIO byte is written on every call, even when it equals currentState's copy.
        device.SetUACBMem(UAC_GPIO_MIC_AND_TURBO_ADDR, m_GPIOState);

        newByteValue = m_GPIOState_high;
        if (newByteValue != currentState.m_GPIOState_high)
            device.SetUACBMem(UAC_GPIO_HIGH_ADDR, newByteValue);

        newByteValue = m_relays;
        // Goes through SaveRelays, so a failed I2C write is absorbed and only flips m_HasRelays.
        if (newByteValue != currentState.m_relays)
            SaveRelays(device, newByteValue);

        newRegisterValue = m_InputModeSetting;
        if (newRegisterValue != currentState.m_InputModeSetting)
            device.SetXDFP( 8, newRegisterValue );

        newRegisterValue = m_USBUpstreamSourceSelector;
        if (newRegisterValue != currentState.m_USBUpstreamSourceSelector)
            device.SetXDFP(3, newRegisterValue);
        #endregion
    }

    /// <summary>
    /// Reads registers 5, 6, 7, 16, 17, 14, 1, 9 and 8, plus the relays, diodes and both GPIO
    /// bytes. Register 3, MicSwitchSwapped and SilenceTime keep their previous values. LoadRelays
    /// also refreshes the shared m_HasRelays flag.
    /// </summary>
    internal void LoadFromDevice( UACDevice device )
    {
        m_ADCMixerGain = (int) (device.GetXDFP(5) >> 10) - 115;
        m_USBMixerGain = (int) (device.GetXDFP(6) >> 10) - 115;
        m_I2SMixerGain = (int) (device.GetXDFP(7) >> 10) - 115;
        m_playbackVolume = (int) (device.GetXDFP(16) >> 10) - 115;
        m_balance = (sbyte) (device.GetXDFP(17) >> 10);
        m_DAOutputMode = device.GetXDFP(14);
        m_converterConfig = device.GetXDFP(1);
        m_USBUpstream = device.GetXDFP(9);
        m_InputModeSetting = device.GetXDFP( 8 );
        m_relays = LoadRelays( device );
        m_diodes = LoadDiodes( device );
        m_GPIOState = device.GetUACBMem( UAC_GPIO_MIC_AND_TURBO_ADDR );
        m_GPIOState_high = device.GetUACBMem( UAC_GPIO_HIGH_ADDR );
    }

    /// <summary>
    /// True when any audible setting differs: gains, volume, balance, relays, converter, output
    /// mode or either GPIO byte. Diodes, input mode and the upstream registers are left out of the
    /// check.
    /// </summary>
    internal bool RequiresSilencing( UACState currentState ) {
        return (
            this.m_ADCMixerGain != currentState.m_ADCMixerGain
            || this.m_USBMixerGain != currentState.m_USBMixerGain
            || this.m_I2SMixerGain != currentState.m_I2SMixerGain
            || this.m_playbackVolume != currentState.m_playbackVolume
            || this.m_balance != currentState.m_balance
            || this.m_relays != currentState.m_relays
            || this.m_converterConfig != currentState.m_converterConfig
            || this.m_DAOutputMode != currentState.m_DAOutputMode
            || this.m_GPIOState != currentState.m_GPIOState
            || this.m_GPIOState_high != currentState.m_GPIOState_high
        );
    }

    /// <summary>
    /// Writes a byte straight to device memory at addr. It neither changes any instance nor runs
    /// the IsSafe check.
    /// </summary>
    public static void SaveGPIO( UACDevice device, byte bitmask, int addr ) {
        device.SetUACBMem(addr, bitmask);
    }
    #endregion
    //==================================================================================

    #region Public getters/setters
    public override bool Equals(Object obj)
    {
        // A non-UACState argument makes the cast throw, which is caught and returns false. A null
        // argument casts to null and also returns false.
        UACState compareState = null;

        try {
        compareState = (UACState) obj;
        } catch (System.Exception) {
            return false;
        }

        if (compareState == null) {
            return false;
        }

        // Compares the register mirrors plus SilenceTime. The USB upstream, source selector and
        // MicSwitchSwapped fields are not compared.
        return (this.m_ADCMixerGain == compareState.m_ADCMixerGain
                && this.m_USBMixerGain == compareState.m_USBMixerGain 
                && this.m_I2SMixerGain == compareState.m_I2SMixerGain 
                && this.m_playbackVolume == compareState.m_playbackVolume 
                && this.m_balance == compareState.m_balance
                && this.m_relays == compareState.m_relays 
                && this.m_diodes == compareState.m_diodes 
                && this.m_converterConfig == compareState.m_converterConfig 
                && this.m_DAOutputMode == compareState.m_DAOutputMode 
                && this.m_GPIOState == compareState.m_GPIOState 
                && this.m_GPIOState_high == compareState.m_GPIOState_high 
                && this.m_SilenceTime == compareState.m_SilenceTime
                && this.m_InputModeSetting == compareState.m_InputModeSetting);
    }

    /// <summary>
    /// A secondary (LP) turbo counts as active when its GPIO6 or GPIO7 bit is clear. For example,
    /// GPIO5 set with GPIO7 clear returns false.
    /// </summary>
    public bool IsSafe() {
        // LP turbo active on at least one channel
        byte gpioState = m_GPIOState;
        bool lpTurboActive = (gpioState & GPIO6) == 0 ||
                             (gpioState & GPIO7) == 0;

        // LP switch and LP turbo must not be active together
        if (((gpioState & GPIO5) != 0) && lpTurboActive) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The primary turbos are GPIO1 (left) and GPIO3 (right), and the secondary turbos are GPIO6
    /// (left) and GPIO7 (right). A cleared bit reads as on. Channels or types other than the two
    /// handled throw InvalidOperationException.
    /// </summary>
    public bool GetTurbo( AudioChannel channel, TurboType type ) {
        if (type == TurboType.Primary) {
            if (channel == AudioChannel.Left) {
                return ((m_GPIOState & GPIO1) == 0);
            } else if (channel == AudioChannel.Right) {
                return ((m_GPIOState & GPIO3) == 0);
            } else {
                throw new InvalidOperationException("Unknown AudioChannel");
            }
        } else if (type == TurboType.Secondary) {
            if (channel == AudioChannel.Left) {
                return ((m_GPIOState & GPIO6) == 0);
            } else if (channel == AudioChannel.Right) {
                return ((m_GPIOState & GPIO7) == 0);
            } else {
                throw new InvalidOperationException("Unknown AudioChannel");
            }
        } else {
            throw new InvalidOperationException("Unknown TurboType");
        }
    }

    /// <summary>
    /// Turning on a secondary turbo clears GPIO6 or GPIO7. With LPSwitch set, that makes IsSafe
    /// false and SaveToDevice will then throw.
    /// </summary>
    public void SetTurbo( AudioChannel channel, TurboType type, bool value ) {
        if (type == TurboType.Primary) {
            if (channel == AudioChannel.Left) {
                // A turbo that is off sets the bit, which releases the active-low line.
                byte gpioState = m_GPIOState;
                if (!value) {
                    gpioState |= GPIO1;
                } else {
                    gpioState &= (byte)~GPIO1;
                }
                m_GPIOState = gpioState;
            } else if (channel == AudioChannel.Right) {
                byte gpioState = m_GPIOState;
                if (!value) {
                    gpioState |= GPIO3;
                } else {
                    gpioState &= (byte)~GPIO3;
                }
                m_GPIOState = gpioState;
            } else {
                throw new InvalidOperationException("Unknown AudioChannel");
            }
        } else if (type == TurboType.Secondary) {
            if (channel == AudioChannel.Left) {
                byte gpioState = m_GPIOState;
                if (!value) {
                    gpioState |= GPIO6;
                } else {
                    gpioState &= (byte)~GPIO6;
                }
                m_GPIOState = gpioState;
            } else if (channel == AudioChannel.Right) {
                // Passing !value to SetBit gives the same active-low mapping as the other
                // branches.
                m_GPIOState = SetBit(m_GPIOState, GPIO7, !value);
            } else {
                throw new InvalidOperationException("Unknown AudioChannel");
            }
        } else {
            throw new InvalidOperationException("Unknown TurboType");
        }
    }

    /// <summary>
    /// UAC_HIGHPASS_FILTER_BIT is 0x60, so both bits 5 and 6 of the high GPIO byte are set or
    /// cleared together.
    /// </summary>
    public void SetHighpassFilter( bool value ) {
        byte gpioState = m_GPIOState_high;
        if ( value ) { // set
            gpioState |= UAC_HIGHPASS_FILTER_BIT;
        } else { // clear
            gpioState &= (byte)~UAC_HIGHPASS_FILTER_BIT;
        }
        m_GPIOState_high = gpioState;
    }

    /// <summary>
    /// GPIO2 is 0x04, the same value as UAC_PROBE_BIT. Unlike the turbos, a set bit means enabled.
    /// </summary>
    public void ProbeEnabled( bool value ) {
        byte gpioState = m_GPIOState;
        if (value) {
            gpioState |= GPIO2;
        } else {
            gpioState &= (byte) ~GPIO2;
        }
        m_GPIOState = gpioState;
    }

    /// <summary>
    /// Applies any mask to the low GPIO byte directly. Unsafe combinations are caught only when
    /// SaveToDevice calls IsSafe.
    /// </summary>
    public void SetLowGPIO( byte mask, bool value ) {
        byte gpioState = m_GPIOState;
        if ( value ) {
            gpioState |= mask;
        } else {
            gpioState &= (byte) ~mask;
        }
        m_GPIOState = gpioState;
    }

    public void SetHighGPIO( byte mask, bool value ) {
        byte gpioState = m_GPIOState_high;
        if ( value ) {
            gpioState |= mask;
        } else {
            gpioState &= (byte) ~mask;
        }
        m_GPIOState_high = gpioState;
    }

    /// <summary>
    /// Reads the 4-bit field and converts it with (field - 2) * 3. Fields 0..15 map to -6..39, the
    /// same half-dB scale the setter accepts.
    /// </summary>
    public int GetADCAmplifierGain( AudioChannel channel ) {
        if (channel == AudioChannel.Left) {
            return ( ((int) (m_converterConfig >> 14) & 0xF) - 2 ) * 3;
        } else if (channel == AudioChannel.Right) {
            return ( ((int) (m_converterConfig >> 10) & 0xF) - 2 ) * 3;
        } else {
            throw new InvalidOperationException("Unknown channel");
        }
    }

    /// <summary>
    /// The setter is the inverse of the getter: (dbValuex2 + 6) / 3 uses integer division. For
    /// example, 0 gives field 2, 39 gives 15, and 1 rounds down to 2. The mask clears only the
    /// chosen channel's 4 bits.
    /// </summary>
    public void SetADCAmplifierGain( AudioChannel channel, int dbValuex2 ) {
        if (dbValuex2 < UAC_ADC_GAIN_X2_MIN || dbValuex2 > UAC_ADC_GAIN_X2_MAX) {
            throw new ArgumentException("ADC gain not in range");
        }
        if (channel == AudioChannel.Left) {
            m_converterConfig = (m_converterConfig & 0xFFFC3FFF) | (uint) ((dbValuex2+6)/3 << 14);
        } else if (channel == AudioChannel.Right) {
            m_converterConfig = (m_converterConfig & 0xFFFFC3FF) | (uint) ((dbValuex2+6)/3 << 10);
        } else {
            throw new InvalidOperationException("Unknown AudioChannel");
        }
    }

    /// <summary>
    /// Without a relay board, only three relays are reported. Right1 follows GPIO4 of the high
    /// byte, LeftAndRight follows GPIO0 of the low byte, and BoneAndLeft needs both. Any other
    /// relay reads false.
    /// </summary>
    public bool GetRelayState( Relay relay ) {
        if (m_HasRelays) {
            return (m_relays & (byte) relay) != 0;
        } else {
            if (relay == Relay.Right1) {
                return ((m_GPIOState_high & GPIO4) != 0);
            } else if (relay == Relay.LeftAndRight) {
                return ((m_GPIOState & GPIO0) != 0);
            } else if (relay == Relay.BoneAndLeft) {
                return ((m_GPIOState_high & GPIO4) != 0 && (m_GPIOState & GPIO0) != 0);
            } else {
                return false;
            }
        }
    }

    /// <summary>
    /// The GPIO fallback drives only GPIO4 (high byte) and GPIO0 (low byte). For Right1, GPIO4
    /// follows isSet and GPIO0 is forced on. For LeftAndRight, GPIO4 is forced on and GPIO0
    /// follows. BoneAndLeft drives both. Right2 or Left alone changes nothing, and any other value
    /// sets both.
    /// </summary>
    public void SetRelayState( Relay relay, bool isSet ) {
        if (m_HasRelays) {
            byte relayState = m_relays;
            if (isSet) {
                relayState |= (byte) relay;
            } else {
                relayState &= (byte) ~(byte) relay;
            }
            m_relays = relayState;
        } else {
            if (relay == Relay.Right1 || relay == (Relay.Right1 | Relay.Left)) {
                m_GPIOState_high = SetBit(m_GPIOState_high, GPIO4, isSet);
                byte gpio = m_GPIOState;
                gpio |= GPIO0;
                // Because GPIO0 is set here whatever isSet is, clearing Right1 leaves
                // GetRelayState(LeftAndRight) reading true.
                m_GPIOState = gpio;
            } else if (relay == Relay.LeftAndRight || relay == (Relay.Right2 | Relay.LeftAndRight)) {
                byte gpioHigh = m_GPIOState_high;
                gpioHigh |= GPIO4;
                m_GPIOState_high = gpioHigh;
                m_GPIOState = SetBit(m_GPIOState, GPIO0, isSet);
            } else if (relay == Relay.BoneAndLeft) {
                m_GPIOState_high = SetBit(m_GPIOState_high, GPIO4, isSet);
                m_GPIOState = SetBit(m_GPIOState, GPIO0, isSet);
            } else if (relay != Relay.Right2 && relay != Relay.Left) {
                m_GPIOState_high = SetBit(m_GPIOState_high, GPIO4, true);
                m_GPIOState = SetBit(m_GPIOState, GPIO0, true);
            }
        }
    }

    /// <summary>
    /// Diodes are plain bits in m_diodes and do not depend on m_HasRelays.
    /// </summary>
    public bool GetDiodeState( Diode diode ) {
        return (m_diodes & (byte)diode) != 0;
    }

    public void SetDiodeState( Diode diode, bool isSet ) {
        byte v = m_diodes;
        if (isSet) {
            v |= (byte) diode;
        } else {
            v &= (byte)~(byte)diode;
        }
        m_diodes = v;
    }

    /// <summary>
    /// UAC_CONVERTER_ADC_LEFT_BIT is 0x10 and the right bit is 0x8. Both live in register 1
    /// alongside the gain fields.
    /// </summary>
    public bool GetADCOn( AudioChannel channel ) {
        if (channel == AudioChannel.Left) {
            return ((m_converterConfig & UAC_CONVERTER_ADC_LEFT_BIT) != 0);
        } else if (channel == AudioChannel.Right) {
            return ((m_converterConfig & UAC_CONVERTER_ADC_RIGHT_BIT) != 0);
        } else {
            throw new InvalidOperationException("Unknown AudioChannel");
        }
    }

    public void SetADCOn( AudioChannel channel, bool isOn ) {
        if (channel == AudioChannel.Left) {
            uint newValue = m_converterConfig;
            if (isOn) {
                newValue |= UAC_CONVERTER_ADC_LEFT_BIT;
            } else {
                newValue &= ~UAC_CONVERTER_ADC_LEFT_BIT;
            }
            m_converterConfig = newValue;
        } else if (channel == AudioChannel.Right) {
            uint v = m_converterConfig;
            if (isOn) {
                v |= UAC_CONVERTER_ADC_RIGHT_BIT;
            } else {
                v &= ~UAC_CONVERTER_ADC_RIGHT_BIT;
            }
            m_converterConfig = v;
        } else {
            throw new InvalidOperationException("Unknown AudioChannel");
        }
    }

    /// <summary>
    /// Reports the shared static flag, so it reflects the last relay access made by any instance.
    /// </summary>
    public bool HasRelays() {
        return m_HasRelays;
    }

    /// <summary>
    /// In the GPIO fallback, the getter can return only Right1 or the default value. Either line
    /// set reads as Right1.
    /// </summary>
    public Relay Relays {
        get {
            if ( m_HasRelays ) {
                return (Relay) m_relays;
            } else {
                byte gpio = m_GPIOState;
                // The relay line is GPIO4 of the high byte, as GetRelayState reads it; GPIO4 of
                // the low byte is the mic switch.
                if ( (m_GPIOState_high & GPIO4) != 0 ) {
                    return Relay.Right1;
                } else {
                    return (gpio & GPIO0) != 0 ? Relay.Right1 : default(Relay);
                }
            }
        }
        // The setter's GPIO mapping differs from SetRelayState. BoneAndLeft clears both lines
        // here, while LeftAndRight sets GPIO4 and clears GPIO0.
        set {
            if ( m_HasRelays ) {
                m_relays = (byte) value;
            } else {
                byte gpio;
                // Right1 sets GPIO4 as SetRelayState does, so GetRelayState reads it back.
                if ( value == Relay.Right1 || value == (Relay.Right1 | Relay.Left) ) {
                    m_GPIOState_high |= GPIO4;
                    gpio = m_GPIOState;
                    gpio |= GPIO0;
                    m_GPIOState = gpio;
                } else if ( value == Relay.LeftAndRight || value == (Relay.Right2 | Relay.LeftAndRight) ) {
                    m_GPIOState_high |= GPIO4;
                    gpio = m_GPIOState;
                    gpio &= (byte) ~GPIO0;
                    m_GPIOState = gpio;
                } else if ( value == Relay.BoneAndLeft ) {
                    byte gpioHigh = m_GPIOState_high;
                    gpioHigh &= (byte)~GPIO4;
                    m_GPIOState_high = gpioHigh;
                    gpio = m_GPIOState;
                    gpio &= (byte) ~GPIO0;
                    m_GPIOState = gpio;
                } else if ( value != Relay.Right2 && value != Relay.Left ) {
                    m_GPIOState_high |= GPIO4;
                    gpio = m_GPIOState;
                    gpio |= GPIO0;
                    m_GPIOState = gpio;
                }
            }
        }
    }

    public Diode Diodes {
        get {
            // A straight cast of the byte, so any bit pattern passes through, including bits that
            // no Diode value names.
            return (Diode) m_diodes;
        }
        set {
            m_diodes = (byte) value;
        }
    }

    /// <summary>
    /// The mixer properties check the dB range on set. The register encoding happens only in
    /// SaveToDevice.
    /// </summary>
    public int ADCMixerGain {
        get {
            return m_ADCMixerGain;
        }
        set {
            CheckVolumeRange(value);
            m_ADCMixerGain = value;
        }
    }

    public int USBMixerGain {
        get {
            return m_USBMixerGain;
        }
        set {
            CheckVolumeRange(value);
            m_USBMixerGain = value;
        }
    }

    public int I2SMixerGain {
        get {
            return m_I2SMixerGain;
        }
        set {
            CheckVolumeRange(value);
            m_I2SMixerGain = value;
        }
    }

    public int PlaybackVolume {
        get {
            return m_playbackVolume;
        }
        set {
            CheckVolumeRange(value);
            m_playbackVolume = value;
        }
    }

    /// <summary>
    /// Limited to -128..127 so that LoadBalance's sbyte cast returns the same value.
    /// </summary>
    public int Balance {
        get {
            return m_balance;
        }
        set {
            CheckBalanceRange(value);
            m_balance = value;
        }
    }

    public int SampleFrequency {
        get {
            // Takes the 16 bits above bit 1. For example, 192000 >> 2 = 48000.
            return (int) (m_USBUpstream >> 2) & ((1 << 16)-1);
        }
        private set {
            // Clears the 16-bit field at bits 2..17 before OR-ing in the new value, so leftover
            // bits do not merge. Bits outside the field are kept.
            m_USBUpstream &= ~((uint) ((1 << 16)-1) << 2);
            m_USBUpstream |= (uint) (value << 2);
        }
    }

    /// <summary>
    /// When MicSwitchSwapped is true, the GPIO4 bit reads inverted. Toggling MicSwitchSwapped alone
    /// flips what this getter returns without changing the GPIO byte.
    /// </summary>
    public bool MicSwitch {
        get {
            bool isSet = (m_GPIOState & GPIO4) != 0;
            return m_MicSwitchSwapped ? !isSet : isSet;
        }
        set {
            // Applies the same inversion on write, so the value written is the value read back.
            bool gpioMirrorValue = m_MicSwitchSwapped ? !value : value;
            byte gpioState = m_GPIOState;
            if (gpioMirrorValue) {
                gpioState |= GPIO4;
            } else {
                gpioState &= (byte)~GPIO4;
            }
            m_GPIOState = gpioState;
        }
    }

    public bool MicSwitchSwapped {
        get {
            return m_MicSwitchSwapped;
        }
        set {
            m_MicSwitchSwapped = value;
        }
    }

    /// <summary>
    /// Bit 0x20 of register 1. SetDefault sets it.
    /// </summary>
    public bool ADCLeftLineLMicSwitch {
        get {
            return (m_converterConfig & UAC_CONVERTER_LINEL_MIC_SELECT_BIT) != 0;
        }
        set {
            uint state = m_converterConfig;
            if (value) {
                state |= UAC_CONVERTER_LINEL_MIC_SELECT_BIT;
            } else {
                state &= ~UAC_CONVERTER_LINEL_MIC_SELECT_BIT;
            }
            m_converterConfig = state;
        }
    }

    /// <summary>
    /// Bit 0x20000 of register 8, the input mode setting. SetDefault sets it.
    /// </summary>
    public bool ADCMono {
        get {
            return (m_InputModeSetting & UAC_ADC_MONO_BIT) != 0;
        }
        set {
            uint state = m_InputModeSetting;
            if (value) {
                state |= UAC_ADC_MONO_BIT;
            } else {
                state &= ~UAC_ADC_MONO_BIT;
            }
            m_InputModeSetting = state;
        }
    }

    /// <summary>
    /// GPIO5 of the low byte. Setting it while either secondary turbo is on makes IsSafe false.
    /// </summary>
    public bool LPSwitch {
        get {
            return (m_GPIOState & GPIO5) != 0;
        }
        set {
            byte v = m_GPIOState;
            if (value) {
                v |= GPIO5;
            } else {
                v &= (byte) ~GPIO5;
            }
            m_GPIOState = v;
        }
    }

    /// <summary>
    /// Bit 17 of register 14. The clearing mask 0xFFFDFFFF removes only that bit.
    /// </summary>
    public bool DACMono {
        get {
            return (m_DAOutputMode & 0x20000) != 0;
        }
        set {
            uint v = m_DAOutputMode;
            if (value) {
                v |= 0x20000;
            } else {
                v &= 0xFFFDFFFF;
            }
            m_DAOutputMode = v;
        }
    }

    /// <summary>
    /// Bit 16 of register 14. The clearing mask 0xFFFEFFFF removes only that bit.
    /// </summary>
    public bool DACInvertRight {
        get {
            return (m_DAOutputMode & 0x10000) != 0;
        }
        set {
            uint v = m_DAOutputMode;
            if (value) {
                v |= 0x10000;
            } else {
                v &= 0xFFFEFFFF;
            }
            m_DAOutputMode = v;
        }
    }

    /// <summary>
    /// The 4-bit field in bits 6..9 maps to (field + 14) * 3, so field 0 gives 42 and field 15
    /// gives 87.
    /// </summary>
    public int MicrophoneGain {
        get {
            return ( ((int) (m_converterConfig >> 6) & 0xF) + 14 ) * 3;
        }
        set {
            if (value < UAC_MIC_GAIN_X2_MIN || value > UAC_MIC_GAIN_X2_MAX) {
                throw new ArgumentException("Microphone gain not in range");
            }
            // The inverse of the getter: (value - 42) / 3 with integer division. For example, 87
            // gives 15 and 44 rounds down to field 0.
            m_converterConfig = (m_converterConfig & 0xFFFFFC3F) | (uint) ((value-42)/3 << 6);
        }
    }

    /// <summary>
    /// Register 3 uses the mixer encoding (dB + 115) &lt;&lt; 10, limited to -115..6. For example,
    /// 6 is stored as 121 &lt;&lt; 10.
    /// </summary>
    public int RecordingVolume {
        get {
            return ( (int) (m_USBUpstreamSourceSelector >> 10) ) - 115;
        }
        set {
            if (value < UAC_RECORDING_MIN_VOLUME || value > UAC_RECORDING_MAX_VOLUME) {
                throw new ArgumentException("Recording volume not in range");
            }
            m_USBUpstreamSourceSelector = (uint) (value+115) << 10;
        }
    }

    /// <summary>
    /// Set to DateTime.MinValue by the internal constructor and copied by the copy constructor.
    /// Equals compares it.
    /// </summary>
    public DateTime SilenceTime { get { return m_SilenceTime; } }
    #endregion
    //==================================================================================

    static UACState() {
        // Runs before any instance or static member is used, so SetDefault and the range checks
        // always see these limits and masks. Several named bits equal GPIO masks:
        // UAC_TURBO_LEFT_PRIMARY_BIT is GPIO1, UAC_LP_SWITCH_BIT is GPIO5 and UAC_MIC_SWITCH_BIT
        // is GPIO4.
        m_HasRelays = true;
        UAC_RECORDING_MAX_VOLUME = 6;
        UAC_RECORDING_MIN_VOLUME = -115;
        UAC_MIC_GAIN_X2_MAX = 87;
        UAC_MIC_GAIN_X2_MIN = 42;
        UAC_ADC_GAIN_X2_MAX = 39;
        UAC_ADC_GAIN_X2_MIN = -6;
        UAC_BALANCE_MAX = 127;
        UAC_BALANCE_MIN = -128;
        // Upper limit 12 encodes as 127 << 10 and lower limit -115 as 0, so the encoded volume
        // field never goes negative.
        UAC_MIXER_MAX_VOLUME = 12;
        UAC_MIXER_MIN_VOLUME = -115;
        GPIO11 = 0x08;
        GPIO10 = 0x40;
        GPIO9 = 0x20;
        GPIO8 = 0x10;
        GPIO7 = 0x80;
        GPIO6 = 0x40;
        GPIO5 = 0x20;
        GPIO4 = 0x10;
        GPIO3 = 0x08;
        GPIO2 = 0x04;
        GPIO1 = 0x02;
        GPIO0 = 0x01;
        UAC_ADC_MONO_BIT = 0x20000;
        UAC_CONVERTER_LINEL_MIC_SELECT_BIT = 0x20; // LINEL/MIC select bit
        UAC_CONVERTER_ADC_LEFT_BIT = 0x10; // left ADC on
        UAC_CONVERTER_ADC_RIGHT_BIT = 0x8; // right ADC on
        UAC_PATIENT_BUTTON_BIT = 0x8;
        UAC_HIGHPASS_FILTER_BIT = 0x60;
        UAC_MIKROSMART_BONE_OFF = false;
        UAC_MIKROSMART_BONE_ON = true;
        UAC_MIKROSMART_BONE = 0x4;
        UAC_LED_INS_OFF = true;
        UAC_LED_INS_ON = false;
        UAC_LED_INS_L = 0x10;
        UAC_LED_INS_R = 0x1;
        UAC_TURBO_RIGHT_SECONDARY_BIT = 0x80; // LP turbo right
        UAC_TURBO_LEFT_SECONDARY_BIT = 0x40; // LP turbo left
        UAC_LP_SWITCH_BIT = 0x20;
        UAC_MIC_SWITCH_BIT = 0x10;
        UAC_TURBO_RIGHT_PRIMARY_BIT = 0x8; // mic turbo right
        UAC_PROBE_BIT = 0x4;
        UAC_TURBO_LEFT_PRIMARY_BIT = 0x2; // mic turbo left
        // These two addresses are what SaveToDevice and LoadFromDevice use for the low and high
        // GPIO bytes.
        UAC_GPIO_HIGH_ADDR = 0xB0B1;
        UAC_GPIO_MIC_AND_TURBO_ADDR = 0xB0B0;
        UAC_RELAYS_ADDR = 0x21;
        UAC_DIODES_ADDR = 0x20;
    }
}}
