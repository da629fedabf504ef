using System;
using System.Threading;
using System.Runtime.CompilerServices;
using Taltavex.Audio.DataTypes;
using Taltavex.Audio.Device;

namespace Taltavex.Audio.Generator
{
    /// <summary>
    /// Drives a UACDevice from two background threads: one writes queued UACState changes, the
    /// other polls a button; the I2C helpers below write straight to the device from the calling
    /// thread.
    /// </summary>
    internal class UACController
    {
        /// <summary>
        /// Created once in the constructor and shared by both threads and every public method.
        /// </summary>
        private UACDevice m_device;

        //constants
        private const byte UAC_BUTTON_BIT = 8;
        /// <summary>
        /// Memory address read by LoadButtonState; UAC_BUTTON_BIT is applied to it as a mask, not
        /// as a bit index.
        /// </summary>
        private const int UAC_GPIO_BUTTON_ADDR = 45217;
        /// <summary>
        /// Sleep between button reads, so a press shorter than about 50 ms can go unseen.
        /// </summary>
        private const int BUTTON_POOLING_INTERVAL = 50;//ms
        private const byte TALKBACK_AND_DIODES_CHIP_ADDRESS = 44;
        private const byte MONITOR_LEFT_CHIP_ADDRESS = 41;
        private const byte MONITOR_RIGHT_CHIP_ADDRESS = 45;
        /// <summary>
        /// Passed as the second argument of every SetI2CByte call in this class.
        /// </summary>
        private const ushort I2C_SET_VALUE = 1;

        //state vars
        private bool m_isFinishing;
        private bool m_isOpened;
        /// <summary>
        /// Set per call by ApplyChangesAsync and read by the writer thread before each write.
        /// </summary>
        private int m_delayMiliseconds;
        private int m_sampleFrequency;

        //syncronisation objects
        private Thread m_writingThread;
        private Thread m_buttonThread;
        /// <summary>
        /// Auto-reset, so each Set wakes the writer for exactly one pass; it is also signalled on
        /// shutdown to release the wait.
        /// </summary>
        private AutoResetEvent m_applyChangesEvent;
        /// <summary>
        /// Manual-reset and created signalled, so WaitUntilReady returns at once until the first
        /// asynchronous change is queued.
        /// </summary>
        private ManualResetEvent m_appliedChangesEvent;
        /// <summary>
        /// Guards m_currentState, m_pendingState and m_delayMiliseconds, and serialises every
        /// SaveToDevice call made through the apply paths.
        /// </summary>
        private object m_writingPadlock;

        //button thread communication
        private ButtonState m_lastButtonState;

        //writng thread communication
        private UACState m_currentState;
        /// <summary>
        /// Holds at most one queued state; non-null means the writer has not yet finished it.
        /// </summary>
        private UACState m_pendingState;

        /// <summary>
        /// Synchronized makes the add and remove accessors lock the instance, so subscribing from
        /// several threads does not lose handlers.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event Action<ButtonState> ButtonStateChanged;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event Action<Exception> UACExceptionOccurred;

        /// <summary>
        /// Static so the poll thread and Initialize share it; a device error counts as Released, so
        /// a failed read never raises a press.
        /// </summary>
        static ButtonState LoadButtonState(UACDevice device)
        {
            try
            {
                byte val = device.GetUACBMem(UAC_GPIO_BUTTON_ADDR);

                // The bit set means Released: a value of 12 gives 12 & 8 = 8, Released, while 4
                // gives 0, Pressed.
                return((val & UAC_BUTTON_BIT) > 0) ? ButtonState.Released : ButtonState.Pressed;
            }
            catch (AudioDeviceException)
            {
                return ButtonState.Released;
            }
        }

        /// <summary>
        /// Runs before the threads start, so m_currentState and m_lastButtonState are set before
        /// either thread reads them.
        /// </summary>
        void Initialize()
        {
            //setup ports as gpio outputs
            m_device.SetUACBMem(41349, (byte)7);
            //ports default state is 1
            m_device.SetUACBMem(41348, (byte)255);

            //setup data
            m_lastButtonState = LoadButtonState(m_device);
            m_currentState = new UACState(m_sampleFrequency, false);
            // The device's actual settings become the baseline that the first SaveToDevice
            // receives as its previous state.
            m_currentState.LoadFromDevice(m_device);
            UACState nullState = new UACState(m_sampleFrequency, setMax: false);
            // A fresh object, so it passes the identity check in ApplyChangesSync even though its
            // contents may match.
            ApplyChangesSync(nullState);
        }

        /// <summary>
        /// Called by Close only after the threads have stopped, so this write cannot interleave
        /// with the writer thread.
        /// </summary>
        void Cleanup()
        {
            //logic is off, audio chips are off
            var nullState = new UACState(m_sampleFrequency, setMax: false);
            try
            {
                // Device errors are swallowed so Close still clears m_isOpened; any other
                // exception escapes and leaves the controller marked open.
                ApplyChangesSync(nullState);
            }
            catch (AudioDeviceException) { }
        }

        void StartThreads()
        {
            // A controller opened again after Close starts with the finishing flag cleared.
            m_isFinishing = false;

            //start sound chip writing thread
            m_writingThread = new Thread(new ThreadStart(WritingThreadMethod));
            m_writingThread.Start();

            //start button thead
            m_buttonThread = new Thread(new ThreadStart(ButtonThreadMethod));
            m_buttonThread.Start();
        }

        void EndThreads()
        {
            // Set before signalling, so the writer sees it on waking and leaves without writing.
            m_isFinishing = true;

            //stop writing thread
            m_applyChangesEvent.Set();
            // Waits up to 5000 ms; the writer may still be sleeping its delay or saving when this
            // runs.
            if (!m_writingThread.Join(5000))
            {
                m_writingThread.Abort();
            }
            m_writingThread = null;

            // The poll loop checks the flag once per 50 ms pass, so it normally ends well within
            // the timeout.
            if (!m_buttonThread.Join(5000))
            {
                m_buttonThread.Abort();
            }
            m_buttonThread = null;
        }

        void WritingThreadMethod()
        {
            while (true)
            {
                // wait for a signal
                m_applyChangesEvent.WaitOne();

                // Checked before the delay, so a shutdown signal never triggers a write, even with
                // a state still pending.
                if (m_isFinishing)
                {
                    break; // finish thread
                }

                // The delay runs outside the lock, so State and ApplyChangesSync stay usable while
                // a change waits.
                Thread.Sleep(m_delayMiliseconds);

                try
                {
                    lock (m_writingPadlock)
                    {
                        UACState state = m_currentState;
                        if (state == null)
                        {
                            throw new InvalidOperationException("CurrentState is null");
                        }
                        // The outgoing state is handed in as the second argument, then the pending
                        // object becomes current only if the save did not throw.
                        m_pendingState.SaveToDevice(m_device, state);
                        m_currentState = m_pendingState;
                    }
                }
                catch(Exception ex)
                {
                    // The handler is read once, so an unsubscribe between check and call is
                    // harmless.
                    Action<Exception> onException = UACExceptionOccurred;
                    if(onException!=null)
                    {
                        onException(ex);
                    }
                }
                finally
                {
                    // The pending slot is cleared even when the write fails, so the next
                    // ApplyChangesAsync call is accepted and WaitUntilReady never blocks forever.
                    // Both happen under the lock, so a call queued in between keeps its Reset.
                    lock (m_writingPadlock)
                    {
                        // After a failed save m_currentState still holds the last state that was
                        // written successfully.
                        m_pendingState = null;
                        m_appliedChangesEvent.Set();
                    }
                }
            }
        }

        void ButtonThreadMethod()
        {
            // The flag is polled rather than awaited, so shutdown can lag by up to one sleep
            // interval.
            while (!m_isFinishing)
            {
                ButtonState state = LoadButtonState(m_device);
                // The first comparison uses the state loaded in Initialize, so a button already
                // held at Open raises no event.
                if (state != m_lastButtonState)
                {
                    Action<ButtonState> onChanged = ButtonStateChanged;
                    if (onChanged != null)
                    {
                        // Runs on the poll thread; a handler that throws ends the thread, and the
                        // state is not stored, so a later thread would report the same change
                        // again.
                        onChanged(state);
                    }
                    m_lastButtonState = state;
                }
                Thread.Sleep(BUTTON_POOLING_INTERVAL);
            }
        }

        /// <summary>
        /// Only allocates; no device I/O happens until Open.
        /// </summary>
        internal UACController(DeviceDescriptor descriptor, int sampleFrequency)
        {
            m_device = new UACDevice(descriptor);
            m_sampleFrequency = sampleFrequency;

            m_currentState = null;
            m_pendingState = null;
            m_applyChangesEvent = new AutoResetEvent(false);
            m_appliedChangesEvent = new ManualResetEvent(true);
            m_writingPadlock = new object();
            m_isFinishing = false;
            m_isOpened = false;
        }

        internal void WaitUntilReady()
        {
            m_appliedChangesEvent.WaitOne();
        }

        public void Open()
        {
            // Open and Close are not locked, so calls from different threads must be ordered by
            // the caller.
            if (m_isOpened)
            {
                throw new InvalidOperationException("Device is already opened.");
            }
            Initialize();
            StartThreads();
            // Set last, so if Initialize or thread start fails the controller still counts as
            // closed and Open can be retried.
            m_isOpened = true;
        }

        public void Close()
        {
            if (!m_isOpened)
            {
                throw new InvalidOperationException("Device is not opened.");
            }
            // Threads stop first, so the pending write, if any, is dropped and Cleanup owns the
            // device alone.
            EndThreads();
            Cleanup();
            m_isOpened = false;
        }

        public UACState State
        {
            get
            {
                UACState result;
                // Taking the lock makes the caller wait for any write in progress and return the
                // state after it.
                lock (m_writingPadlock)
                {
                    result = m_currentState;
                }
                return result;
            }
        }

        /// <summary>
        /// Applies new UAC device state synchronously (locks the calling thread for execution time).
        /// </summary>
        /// <param name="newState">New state to apply.</param>
        public void ApplyChangesSync(UACState newState)
        {
            // Compares references only; the check runs outside the lock, and null is caught by the
            // next check only when a current state exists.
            if (newState == m_currentState)
            {
                throw new ArgumentException("pendingState == currentState");
            }
            if (newState == null)
            {
                throw new ArgumentNullException("pendingState");
            }
            if (!newState.IsSafe())
            {
                throw new ArgumentException("pendingState is not safe");
            }

            lock (m_writingPadlock)
            {
                // Runs on the calling thread under the writer's lock, so it waits for any
                // asynchronous write in progress instead of overlapping it.
                newState.SaveToDevice(m_device, m_currentState);
                m_currentState = newState;
            }
        }

        /// <summary>
        /// Applies new device state in different thread.
        /// </summary>
        /// <param name="newState">New uac device state.</param>
        /// <param name="delayMiliseconds">Scheduled execution delay.</param>
        public void ApplyChangesAsync(UACState newState, int delayMiliseconds)
        {
            if (newState == m_currentState)
            {
                throw new ArgumentException("pendingState == currentState");
            }
            if (newState == null)
            {
                throw new ArgumentNullException("pendingState");
            }
            if (!newState.IsSafe())
            {
                throw new ArgumentException("pendingState is not safe");
            }
            lock (m_writingPadlock)
            {
                // Only one change can be queued: a second call before the writer finishes throws,
                // e.g. ApplyChangesAsync(a, 200) then ApplyChangesAsync(b, 0) within 200 ms.
                if (m_pendingState != null)
                {
                    throw new InvalidOperationException("pendingState not null");
                }
                m_pendingState = newState;
                m_delayMiliseconds = delayMiliseconds;
                // Reset happens under the lock and before the writer is woken, so a WaitUntilReady
                // call that follows this method cannot return before the write completes.
                m_appliedChangesEvent.Reset();
            }
            // Signalled outside the lock; the writer takes the lock itself after its delay.
            m_applyChangesEvent.Set();
        }

        public UACDevice Device
        {
            get
            {
                return m_device;
            }
        }

		#region I2C PCF8574 operations

		//common i2c chip communication methods
		public void SetOther(byte diodes, byte mic)
		{
			// Both bytes go to the same chip, mic at sub-address 0 and diodes at 4096, the same
			// two slots SetTalkback writes.
			m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE, 0, mic);
			m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE, 4096, diodes);
		}

		public void ToggleTalkback(bool isOn)
        {
            //Chip44
            byte low = 0x8F;
            if (isOn)
            {
                low = 0xff;
            }
            // Writes the 0x4000 slot of chip 44, which TurnOffMicMonitor and SetTCON also write,
            // so the latest call wins.
            m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE, 0x4000, low);
        }

        public void ToggleMonitorLeft(bool isOn)
        {
            //Chip41
            byte low = 0xFE;
            if (isOn)
            {
                low = 0xff;
            }
            // Same chip and slot as the first write in SetTCON and TurnOffMicMonitor.
            m_device.SetI2CByte(MONITOR_LEFT_CHIP_ADDRESS, I2C_SET_VALUE, 0x4000, low);
         }

        public void ToggleMonitorRight(bool isOn)
        {
            //Chip45
            byte low = 0xFE;
            if (isOn)
            {
                low = 0xff;
            }
            m_device.SetI2CByte(MONITOR_RIGHT_CHIP_ADDRESS, I2C_SET_VALUE, 16384,low);
         }

        public void TurnOffMicMonitor()
        {
            //Chip41
            m_device.SetI2CByte(MONITOR_LEFT_CHIP_ADDRESS, I2C_SET_VALUE,
                0x4000, (byte)0xEE);

            //Chip44
            m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE,
                0x4000, (byte)0xEF);
        }

        public void SetTalkback(byte value)
        {
            // Chip44
            m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE, 0, value);
            // The same byte goes to both slots, unlike SetOther, which splits them.
            m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE, 4096, value);
        }
        
        public void SetMonitorLeft(byte low, byte high)
        {
            // Chip41
            m_device.SetI2CByte(MONITOR_LEFT_CHIP_ADDRESS, I2C_SET_VALUE, 0x000, low);
            // 0x1000 is 4096, the same high slot the other chips use.
            m_device.SetI2CByte(MONITOR_LEFT_CHIP_ADDRESS, I2C_SET_VALUE, 0x1000, high);
        }

		public void SetMonitorRight(byte low, byte high)
        {
            // Chip45
            m_device.SetI2CByte(MONITOR_RIGHT_CHIP_ADDRESS, I2C_SET_VALUE, 0, low);
            m_device.SetI2CByte(MONITOR_RIGHT_CHIP_ADDRESS, I2C_SET_VALUE, 4096, high);
        }

		#endregion

		/// <summary>
		/// Each byte goes to the 16384 (0x4000) slot of a different chip, overwriting the Toggle
		/// settings for all three chips.
		/// </summary>
		public void SetTCON(byte tcon1, byte tcon2, byte tcon3)
        {
            m_device.SetI2CByte(MONITOR_LEFT_CHIP_ADDRESS, I2C_SET_VALUE, 16384, tcon1);
            m_device.SetI2CByte(MONITOR_RIGHT_CHIP_ADDRESS, I2C_SET_VALUE, 16384, tcon2);
            m_device.SetI2CByte(TALKBACK_AND_DIODES_CHIP_ADDRESS, I2C_SET_VALUE, 16384, tcon3);
        }
    }
}
