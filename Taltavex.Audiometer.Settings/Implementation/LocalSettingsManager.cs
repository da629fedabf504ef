/*
 * Binds the generic SettingsManager to LocalSettingsCollection and exposes it as
 * ILocalSettingsManager, adding no members.
 */
using Taltavex.Audiometer.Records;
using Taltavex.Audiometer.Settings.Interfaces;

namespace Taltavex.Audiometer.Settings.Implementation
{
  class LocalSettingsManager : SettingsManager<LocalSettingsCollection>, ILocalSettingsManager
  {
  }
}
