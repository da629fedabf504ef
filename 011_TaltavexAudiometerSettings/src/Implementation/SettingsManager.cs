using System;
using System.IO;
using System.Xml.Serialization;
using Taltavex.Audiometer.Records;
using Taltavex.Audiometer.Settings.Interfaces;

namespace Taltavex.Audiometer.Settings.Implementation
{
  /// <summary>
  /// Reads the collection from XML bytes and writes it back to them.
  /// </summary>
  abstract class SettingsManager<T> : ISettingsManager<T> where T : class, ISettingsCollection, new()
  {
    private static readonly XmlSerializer Serializer = new XmlSerializer( typeof( T ) );

    public T Settings { get; private set; }

    public event EventHandler<SaveRequestedEventArgs> SaveRequested;

    public void LoadSettings( byte[] data )
    {
      if ( data == null || data.Length == 0 )
      {
        Settings = new T();
        Settings.SetDefault();
      }
      else
      {
        using ( var stream = new MemoryStream( data ) )
        {
          Settings = (T)Serializer.Deserialize( stream );
        }
      }

      Settings.Fix();
    }

    public void UnloadSettings()
    {
      if ( Settings == null )
      {
        return;
      }

      using ( var stream = new MemoryStream() )
      {
        Serializer.Serialize( stream, Settings );
        SaveRequested?.Invoke( this, new SaveRequestedEventArgs( stream.ToArray() ) );
      }

      Settings = null;
    }
  }
}
