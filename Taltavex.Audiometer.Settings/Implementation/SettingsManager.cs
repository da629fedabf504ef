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

    private T _settings;

    public event EventHandler<SaveRequestedEventArgs> SaveRequested;

    public void LoadSettings( byte[] data )
    {
      if ( data == null || data.Length == 0 )
      {
        _settings = new T();
        _settings.SetDefault();
      }
      else
      {
        using ( var stream = new MemoryStream( data ) )
        {
          _settings = (T)Serializer.Deserialize( stream );
        }
      }

      _settings.Fix();
    }

    public void UnloadSettings()
    {
      if ( _settings == null )
      {
        return;
      }

      using ( var stream = new MemoryStream() )
      {
        Serializer.Serialize( stream, _settings );
        SaveRequested?.Invoke( this, new SaveRequestedEventArgs( stream.ToArray() ) );
      }

      _settings = null;
    }
  }
}
