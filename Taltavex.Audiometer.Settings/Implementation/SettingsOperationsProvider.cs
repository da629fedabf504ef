using Taltavex.Audiometer.Settings.Interfaces;

namespace Taltavex.Audiometer.Settings.Implementation
{
  /// <summary>
  /// Registered with the settings; the module asks it for nothing yet.
  /// </summary>
  class SettingsOperationsProvider : ISettingsOperationsProvider
  {
  }
}
