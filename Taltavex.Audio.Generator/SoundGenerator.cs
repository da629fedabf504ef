/*
 * Drives a two-channel audio device: each channel's state is validated and passed to an
 * AudioPlayer fed by two ChannelGenerators, while a UACController holds the device's UAC state and
 * its TCON, monitor and talkback settings. Open must be called first; it loads default channel
 * states into the player, captures an AsyncOperation, and opens the controller and then the
 * player. ApplyChanges decides, from the requested and current UAC state, whether the UAC change
 * is applied synchronously, applied asynchronously after a delay, or skipped. Generator and
 * controller callbacks are posted through the AsyncOperation and raised again as public events.
 * Three cached TCON bytes are edited bit by bit and sent whole after each toggle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Taltavex.Audio.DataTypes;
using Taltavex.Audio.Device;

namespace Taltavex.Audio.Generator
{
    public class SoundGenerator : IDisposable
    {
        /// <summary>
        /// Integer codes from the channel generators' GraphEventOccurred; PostGraphEvent switches
        /// on them to choose which public event to raise.
        /// </summary>
        private const int g_BEGIN_TONE = 0;
        private const int g_END_TONE = 1;
        private const int g_BEGIN_OPTIONAL_PULSE = 2;
        private const int g_END_OPTIONAL_PULSE = 3;
        private const int g_WAVEFILE_FINISHED = 4;
        private const int g_SOUND_CHANGING = 5;

        /// <summary>
        /// Set once in the constructor; Dispose relies on these fields being non-null or checks
        /// them.
        /// </summary>
        private readonly DeviceDescriptor m_descriptor;
        private readonly ChannelGenerator m_generatorLeft;
        private readonly ChannelGenerator m_generatorRight;
        private readonly AudioPlayer m_player;
        private readonly UACController m_controller;
        private readonly BufferSettings m_bufferSettings;
        private readonly TimingSettings m_timingSettings;
        private readonly NoiseManager m_noiseManager;

        /// <summary>
        /// Created in Open and completed in Close; every callback handler posts through it, so
        /// events reach subscribers on the context captured at Open.
        /// </summary>
        private AsyncOperation m_operation;
        private bool m_isOpened;
        private bool m_isMonitorOn;
        private bool m_isTalkbackOn;
        private bool m_isMonitorPresent;
        /// <summary>
        /// Cached TCON bytes for left, right and shared settings; every toggle edits one of them
        /// and then sends all three, so they must match what was last sent.
        /// </summary>
        private byte tconLeft;
        private byte tconRight;
        private byte tconOther;

        /// <summary>
        /// Returns a copy of the byte with one bit set or cleared; for example SetBit(221, 0,
        /// false) clears bit 0 and gives 220, and SetBit(0, 3, true) gives 8.
        /// </summary>
        private byte SetBit(byte byteToChnage, int position, bool value)
        {
            if (value)
            {
                return (byte)((1 << position) | byteToChnage);
            }
            else
            {
                return (byte)(~(1 << position) & byteToChnage);
            }
        }

        public SoundGenerator(
            DeviceDescriptor descriptor,
            BufferSettings bufferSettings,
            TimingSettings timingSettings,
            IEnumerable<NoiseFilterDefinition> noiseDefinitions)
        {
            // Validation runs before any generator, player or controller is built, so invalid
            // buffer settings throw without creating device objects.
            bufferSettings.Validate();

            m_descriptor = descriptor;
            m_bufferSettings = bufferSettings;
            m_timingSettings = timingSettings;
            // One NoiseManager serves both channel generators and ValidateState, so noise
            // availability checks match what the generators can produce.
            m_noiseManager = new NoiseManager(noiseDefinitions);

            m_isOpened = false;
            m_isMonitorOn = false;
            m_isTalkbackOn = false;
            m_isMonitorPresent = false;
            m_controller = null;

            m_generatorLeft = new ChannelGenerator(bufferSettings, m_noiseManager);
            m_generatorRight = new ChannelGenerator(bufferSettings, m_noiseManager);
            m_player = new AudioPlayer(descriptor, m_generatorLeft, m_generatorRight, bufferSettings);
            m_controller = new UACController(descriptor, bufferSettings.SampleFrequency);

            // Each handler posts through m_operation, which Open creates.
            m_generatorLeft.GraphEventOccurred += HandleLeftGraphEvent;
            m_generatorRight.GraphEventOccurred += HandleRightGraphEvent;
            m_controller.ButtonStateChanged += HandleButtonStateChanged;
            m_controller.UACExceptionOccurred += HandleUACExceptionOccurred;
        }

        public event EventHandler<PulseStateChangedEventArgs> PulseStateChanged;
        public event EventHandler<ButtonStateChangedEventArgs> ButtonStateChanged;
        public event EventHandler<UACExceptionOccurredEventArgs> UACExceptionOccurred;
        public event EventHandler<GeneratorEventArgs> WaveFileFinished;
        public event EventHandler<GeneratorEventArgs> SoundChanging;

        /// <summary>
        /// Throws SoundGeneratorException when a state cannot be generated: an undefined sound, a
        /// sine with non-positive frequency or negative vob period, or a filtered noise with no
        /// matching filter definition.
        /// </summary>
        private void ValidateState(ChannelState state)
        {
            // Only the narrowband check uses this value; if Frequency has a fractional part, the
            // int cast drops it, so 1000.7 is looked up as 1000.
            var freq = (int)state.Frequency;

            switch (state.Sound)
            {
                case SoundType.Undefined:
                    throw new SoundGeneratorException("Sound type is undefined");
                case SoundType.Sinus:
                    if (state.Frequency <= 0)
                    {
                        throw new SoundGeneratorException("Frequency must be positive.");
                    }
                    if (state.SinVobPeriod < 0)
                    {
                        throw new SoundGeneratorException("Vob period must not be negative.");
                    }
                    break;
                case SoundType.NarrowbandNoise:
                    {
                        if (!m_noiseManager.IsNoiseAvailable(FilterType.NarrowbandNoise, freq))
                        {
                            throw new SoundGeneratorException(string.Format(
                                "No filter for narrowband noise at {0} frequency.", freq));
                        }
                        break;
                    }
                // White noise and any unlisted sound type need no filter check.
                case SoundType.WhiteNoise:
                    break;
                case SoundType.PinkNoise:
                    // Pink and TEN noise filters have no frequency, so availability is checked
                    // with a null frequency.
                    if (!m_noiseManager.IsNoiseAvailable(FilterType.PinkNoise, null))
                    {
                        throw new SoundGeneratorException("No filter for pink noise.");
                    }
                    break;
                case SoundType.TENNoise:
                    if (!m_noiseManager.IsNoiseAvailable(FilterType.TENNoise, null))
                    {
                        throw new SoundGeneratorException("No filter for TEN noise.");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Tags the raw code with its channel and posts the pair, so PostGraphEvent runs through
        /// the AsyncOperation rather than directly on the raising thread.
        /// </summary>
        private void HandleLeftGraphEvent(int graphEvent)
        {
            var args = Tuple.Create(AudioChannel.Left, graphEvent);
            m_operation.Post(PostGraphEvent, args);
        }

        private void HandleRightGraphEvent(int graphEvent)
        {
            var args = Tuple.Create(AudioChannel.Right, graphEvent);
            m_operation.Post(PostGraphEvent, args);
        }

        /// <summary>
        /// Same path as the channel handlers, but takes a GraphEvent value and converts it to the
        /// integer code PostGraphEvent expects.
        /// </summary>
        private void HandleGraphEvent(AudioChannel channel, GraphEvent graphEvent)
        {
            var args = Tuple.Create(channel, (int)graphEvent);
            m_operation.Post(PostGraphEvent, args);
        }

        /// <summary>
        /// Codes 0 to 3 map to PulseStateChanged with StartBase, EndBase, StartAltered and
        /// EndAltered; 4 raises WaveFileFinished and 5 raises SoundChanging, all for the tagged
        /// channel.
        /// </summary>
        private void PostGraphEvent(object args)
        {
            var userState = (Tuple<AudioChannel, int>)args;
            var channel = userState.Item1;
            
            switch (userState.Item2)
            {
                case g_BEGIN_TONE:
                    {
                        var eventArgs = new PulseStateChangedEventArgs(channel, PulseState.StartBase);
                        // The delegate is copied to a local first, so an unsubscribe between the
                        // null check and the call cannot leave a null delegate to invoke.
                        var onPostEvent = PulseStateChanged;
                        if (onPostEvent != null)
                        {
                            onPostEvent(this, eventArgs);
                        }
                        break;
                    }
                case g_END_TONE:
                    {
                        var eventArgs = new PulseStateChangedEventArgs(channel, PulseState.EndBase);
                        var onPostEvent = PulseStateChanged;
                        if (onPostEvent != null)
                        {
                            onPostEvent(this, eventArgs);
                        }
                        break;
                    }
                case g_BEGIN_OPTIONAL_PULSE:
                    {
                        var eventArgs = new PulseStateChangedEventArgs(channel, PulseState.StartAltered);
                        var onPostEvent = PulseStateChanged;
                        if (onPostEvent != null)
                        {
                            onPostEvent(this, eventArgs);
                        }
                        break;
                    }
                case g_END_OPTIONAL_PULSE:
                    {
                        var eventArgs = new PulseStateChangedEventArgs(channel, PulseState.EndAltered);
                        var onPostEvent = PulseStateChanged;
                        if (onPostEvent != null)
                        {
                            onPostEvent(this, eventArgs);
                        }
                        break;
                    }
                case g_WAVEFILE_FINISHED:
                    {
                        var eventArgs = new GeneratorEventArgs(channel);
                        var onPostEvent = WaveFileFinished;
                        if (onPostEvent != null)
                        {
                            onPostEvent(this, eventArgs);
                        }
                        break;
                    }
                case g_SOUND_CHANGING:
                    {
                        var eventArgs = new GeneratorEventArgs(channel);
                        var onPostEvent = SoundChanging;
                        if (onPostEvent != null)
                        {
                            onPostEvent(this, eventArgs);
                        }
                        break;
                    }
                default:
                    // An unknown code throws from within the posted callback, not inside the
                    // generator that raised it.
                    throw new InvalidOperationException("Unknown GraphEvent");
            }
        }

        /// <summary>
        /// Wraps the new state and raises ButtonStateChanged through the AsyncOperation, like the
        /// graph events.
        /// </summary>
        private void HandleButtonStateChanged(ButtonState newState)
        {
            var args = new ButtonStateChangedEventArgs(newState);
            m_operation.Post(PostButtonStateChanged, args);
        }

        private void PostButtonStateChanged(object args)
        {
            var eventArgs = (ButtonStateChangedEventArgs)args;
            var onPostEvent = ButtonStateChanged;
            if (onPostEvent != null)
            {
                onPostEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// The controller's exception is not thrown here; it is wrapped and delivered through the
        /// UACExceptionOccurred event.
        /// </summary>
        private void HandleUACExceptionOccurred(Exception exception)
        {
            var args = new UACExceptionOccurredEventArgs(exception);
            m_operation.Post(PostUACExceptionOccurred, args);
        }

        private void PostUACExceptionOccurred(object args)
        {
            var eventArgs = (UACExceptionOccurredEventArgs)args;
            var onPostEvent = UACExceptionOccurred;
            if (onPostEvent != null)
            {
                onPostEvent(this, eventArgs);
            }
        }

        public void Open()
        {
            if (m_isOpened)
            {
                throw new InvalidOperationException("Device is already opened");
            }

            // Fresh ChannelStates are given to the player before opening, so it starts from
            // default channel settings.
            var left = new ChannelState(m_bufferSettings);
            var right = new ChannelState(m_bufferSettings);
            m_player.ApplyChanges(left, right, m_timingSettings, false);

            // Passing null as user state is allowed; the operation only serves to post callbacks
            // back to the context current at Open.
            m_operation = AsyncOperationManager.CreateOperation(null);

            m_controller.Open();
            try
            {
                m_player.Open();
            }
            catch
            {
                // The controller opened above is closed again, so the object is left fully closed.
                m_controller.Close();
                m_operation.OperationCompleted();
                throw;
            }

            // The flag is set only after both devices opened, so a failure leaves the object
            // reporting closed and Open can be retried.
            m_isOpened = true;
        }

        public void Close()
        {
            if (!m_isOpened)
            {
                throw new InvalidOperationException("Device is not opened");
            }

            // MakeSilent goes through ApplyChanges, which needs m_isOpened to still be true, so it
            // must run before anything is closed.
            MakeSilent();

            m_controller.Close();
            m_player.Close();

            // Completing the operation ends the AsyncOperation; Open creates a new one on the next
            // call.
            m_operation.OperationCompleted();
            m_isOpened = false;
        }

        /// <summary>
        /// Синхронно устанавливает коэффициент громкости 0, что вызывает остановку генерации.
        /// </summary>
        public void MakeSilent()
        {
            // Default ChannelStates plus a UAC state built with 0, the same values
            // CreateUACState(false) would build.
            var left = new ChannelState(m_bufferSettings);
            var right = new ChannelState(m_bufferSettings);
            var uac = new UACState(0, m_bufferSettings.SampleFrequency != 0);
            ApplyChanges(left, right, uac);
        }

        /// <summary>
        /// Both channel states are validated before any device change, so a bad state throws with
        /// neither UAC nor player touched.
        /// </summary>
        public void ApplyChanges(ChannelState left, ChannelState right, UACState uac)
        {
            if (!m_isOpened)
            {
                throw new InvalidOperationException("Device is not opened");
            }

            ValidateState(left);
            ValidateState(right);

            // Waits for the controller to be ready before its State is read and compared with the
            // requested state.
            m_controller.WaitUntilReady();
            var currentState = m_controller.State;
            // With no UAC change, only the player gets the new channel states.
            if (uac.Equals(currentState))
            {
                m_player.ApplyChanges(left, right, m_timingSettings, false);
            }
            else if (!uac.RequiresSilencing(m_controller.State))
            {
                if (!uac.Equals(m_controller.State))
                {
                    m_controller.ApplyChangesSync(uac);
                }
                m_player.ApplyChanges(left, right, m_timingSettings, false);
            }
            else
            {
                // UACDelay is converted to milliseconds and rounded to nearest; for example 0.0127
                // gives 12.7 + 0.5 = 13.2, truncated to 13.
                int uacDelay = (int)(m_timingSettings.UACDelay * 1000.0 + 0.5);
                if (!uac.Equals(m_controller.State))
                {
                    // The UAC change is applied asynchronously after the delay, and the player
                    // gets true as its last argument, unlike the other two branches.
                    m_controller.ApplyChangesAsync(uac, uacDelay);
                }
                m_player.ApplyChanges(left, right, m_timingSettings, true);
            }
        }

        /// <summary>
        /// Синхронно устанавливает состояние UAC устройства.
        /// </summary>
        public void SetUAC(UACState uac)
        {
            if (!m_isOpened)
            {
                throw new InvalidOperationException("Device is not opened");
            }

            m_controller.ApplyChangesSync(uac);
        }

        /// <summary>
        /// Clears both flags, zeroes the monitor levels and talkback, then resets the cached TCON
        /// bytes and sends them.
        /// </summary>
        public void SetMonitorAndTalkbackDefaultState()
        {
            m_isMonitorOn = false;
            m_isTalkbackOn = false;
            m_controller.SetMonitorLeft(0, 0);
            m_controller.SetMonitorRight(0, 0);
            m_controller.SetTalkback(0);

            // 221 has bits 1 and 5 clear; 223 has only bit 5 clear. The toggle methods change
            // these bits.
            tconLeft = 221;
            tconRight = 221;
            tconOther = 223;
            m_controller.SetTCON(tconLeft, tconRight, tconOther);
        }

        public void SetMonitorLeft(byte low, byte high)
        {
            m_controller.SetMonitorLeft(low, high);
        }

        public void SetMonitorRight(byte low, byte high)
        {
            m_controller.SetMonitorRight(low, high);
        }

        public void SetTalkback(byte value)
        {
            m_controller.SetTalkback(value);
        }

        public bool IsMonitorOn()
        {
            return m_isMonitorOn;
        }

        public bool IsTalkbackOn()
        {
            return m_isTalkbackOn;
        }

        public bool IsMonitorPresent
        {
            get { return m_isMonitorPresent; }
            set { m_isMonitorPresent = value; }
        }

        /// <summary>
        /// Only the flag and the TCON bytes change; talkback levels are sent separately through
        /// SetTalkback.
        /// </summary>
        public void ToggleTalkback(bool isOn)
        {
            m_isTalkbackOn = isOn;
            if (isOn)
            {
                // Enabling sets bit 5 and also clears bit 0, the bit ToggleMasterMute sets: 223
                // becomes 222 and then 254.
                tconOther = Convert.ToByte((tconOther & 254) | 32);
            }
            else
            {
                tconOther = Convert.ToByte(tconOther & 223);
            }

            m_controller.SetTCON(tconLeft, tconRight, tconOther);
        }

        /// <summary>
        /// Only the stored flag changes; nothing is sent to the device.
        /// </summary>
        public void ToggleMonitor(bool isOn)
        {
            m_isMonitorOn = isOn;
        }

        /// <summary>
        /// Either mode clears bit 0 of the shared byte. Low sets bit 1 and clears bit 5 of the left
        /// byte and sets high GPIO 16 to false; high sets bit 5 and clears bit 1. With both, high
        /// is applied last and wins: 221 becomes 223, then 253. With neither, bits 1 and 5 are
        /// cleared and GPIO 16 is set to true.
        /// </summary>
        public void ToggleMonitorLeft(bool low, bool high, UACState uacState, bool setUAC)
        {
            if (low || high)
            {
                tconOther = Convert.ToByte(tconOther & 254);
                if (low)
                {
                    tconLeft = Convert.ToByte((tconLeft | 2) & 223);
                    uacState.SetHighGPIO(16, false);
                    // The UAC state is written only when the caller asks for it and it differs
                    // from the controller's; SetUAC throws if the generator is not open.
                    if (!uacState.Equals(m_controller.State) && setUAC)
                        SetUAC(uacState);
                }
                else
                {
                    uacState.SetHighGPIO(16, true);
                    if (!uacState.Equals(m_controller.State) && setUAC)
                        SetUAC(uacState);
                }
                if (high)
                {
                    tconLeft = Convert.ToByte((tconLeft & 253) | 32);
                }
            }
            else
            {
                tconLeft = Convert.ToByte(tconLeft & 253 & 223);
                uacState.SetHighGPIO(16, true);
                if (!uacState.Equals(m_controller.State) && setUAC)
                    SetUAC(uacState);
            }

            // The TCON bytes are sent even when the UAC state is not written.
            m_controller.SetTCON(tconLeft, tconRight, tconOther);
        }

        /// <summary>
        /// Same rules as ToggleMonitorLeft, but for the right TCON byte and low GPIO 1.
        /// </summary>
        public void ToggleMonitorRight(bool low, bool high, UACState uacState, bool setUAC)
        {
            if (low || high)
            {
                tconOther = Convert.ToByte(tconOther & 254);
                if (low)
                {
                    tconRight = Convert.ToByte((tconRight | 2) & 223);
                    uacState.SetLowGPIO(1, false);
                    if (!uacState.Equals(m_controller.State) && setUAC)
                        SetUAC(uacState);
                }
                else
                {
                    uacState.SetLowGPIO(1, true);
                    if (!uacState.Equals(m_controller.State) && setUAC)
                        SetUAC(uacState);
                }
                if (high)
                {
                    tconRight = Convert.ToByte((tconRight & 253) | 32);
                }
            }
            else
            {
                tconRight = Convert.ToByte(tconRight & 253 & 223);
                uacState.SetLowGPIO(1, true);
                if (!uacState.Equals(m_controller.State) && setUAC)
                    SetUAC(uacState);
            }

            m_controller.SetTCON(tconLeft, tconRight, tconOther);
        }

        /// <summary>
        /// Sets or clears bit 0 of the shared byte; ToggleTalkback(true) and either monitor toggle
        /// with a mode selected clear it again.
        /// </summary>
        public void ToggleMasterMute(bool isOn)
        {
            if (isOn)
            {
                tconOther = Convert.ToByte((tconOther | 1));
            }
            else
            {
                tconOther = Convert.ToByte(tconOther & 254);
            }

            m_controller.SetTCON(tconLeft, tconRight, tconOther);
        }

        public void SetMicDiodes(byte mic, byte diodes)
        {
            m_controller.SetOther(mic, diodes);
        }

        /// <summary>
        /// Sends the bytes without updating the cached fields, so the next toggle sends the cached
        /// values again and replaces these.
        /// </summary>
        public void SetTCON(byte tcon1, byte tcon2, byte tcon3)
        {
            m_controller.SetTCON(tcon1, tcon2, tcon3);
        }

        public DeviceDescriptor Descriptor
        {
            get { return m_descriptor; }
        }

        public bool IsOpened
        {
            get { return m_isOpened; }
        }

        public UACDevice Device
        {
            get { return m_controller.Device; }
        }

        public UACState UACState
        {
            get { return m_controller.State; }
        }

        public bool IsNoiseAvailable(FilterType type, int? frequency)
        {
            return m_noiseManager.IsNoiseAvailable(type, frequency);
        }

        /// <summary>
        /// Состояние генератора для указанного канала.
        /// </summary>
        public ChannelState GetGeneratorState(AudioChannel channel)
        {
            // Only Left and Right have generators; any other value falls through to the exception.
            switch (channel)
            {
                case AudioChannel.Left:
                    return m_generatorLeft.State;
                case AudioChannel.Right:
                    return m_generatorRight.State;
            }
            throw new InvalidOperationException("Unknown AudioChannel");
        }

        public ChannelState CreateChannelState()
        {
            return new ChannelState(m_bufferSettings);
        }

        public UACState CreateUACState(bool setMax)
        {
            // setMax chooses 1 or 0 as the first argument; the second matches the one MakeSilent
            // uses.
            return new UACState(setMax ? 1 : 0, m_bufferSettings.SampleFrequency != 0);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closing first silences output through MakeSilent before the devices are
                // disposed.
                if (m_isOpened)
                {
                    this.Close();
                }

                if (m_player != null)
                {
                    m_player.Dispose();
                }
                // The controller is disposed only if it implements IDisposable.
                var controller = m_controller as IDisposable;
                if (controller != null)
                {
                    controller.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
