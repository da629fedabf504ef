using System;

namespace Taltavex.Audiometer.Records
{
    /// <summary>
    /// The serialized data that is to be saved by the host.
    /// </summary>
    public class SaveRequestedEventArgs : EventArgs
    {
        public SaveRequestedEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
