/*
 * Binds the generic SettingsManager to UserSettingsCollection and exposes it as
 * IUserSettingsManager, adding no members.
 */
using Taltavex.Audiometer.Records;
using Taltavex.Audiometer.Settings.Interfaces;

namespace Taltavex.Audiometer.Settings.Implementation
{
  class UserSettingsManager : SettingsManager<UserSettingsCollection>, IUserSettingsManager
  {
  }
}
