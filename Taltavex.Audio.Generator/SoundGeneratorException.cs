/*
 * Exception that SoundGenerator throws when a channel state fails validation; its Dispose methods
 * hold no resources and release nothing.
 */
using System;

namespace Taltavex.Audio.Generator
{
    public class SoundGeneratorException : Exception, IDisposable
    {
        public SoundGeneratorException(string message)
            : base(message)
        {
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
