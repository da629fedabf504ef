using System;
using Taltavex.Audiometer.Records;

namespace Taltavex.Audiometer.Settings.Interfaces
{
  /// <summary>
  /// Holds one settings collection while it is loaded; UnloadSettings hands it to SaveRequested
  /// and drops it.
  /// </summary>
  public interface ISettingsManager<T> where T : ISettingsCollection
  {
    event EventHandler<SaveRequestedEventArgs> SaveRequested;

    /// <summary>
    /// Null or empty data loads the defaults.
    /// </summary>
    void LoadSettings( byte[] data );

    void UnloadSettings();
  }

  public interface ILocalSettingsManager : ISettingsManager<LocalSettingsCollection>
  {
  }

  public interface IUserSettingsManager : ISettingsManager<UserSettingsCollection>
  {
  }

  public interface IHotkeyProvider
  {
  }

  public interface ISettingsOperationsProvider
  {
  }
}
