/*
 * Registers four settings services with a Unity container, mapping each interface to its
 * implementation class.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Unity;
using Unity.Lifetime;
using Taltavex.Audiometer.Settings.Implementation;
using Taltavex.Audiometer.Settings.Interfaces;

namespace Taltavex.Audiometer.Settings
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  [SuppressMessage( "ReSharper", "UnusedMember.Global" )]
  public static class SettingsBootstrapper
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RegisterTypes(IUnityContainer container )
    {
      // ContainerControlledLifetimeManager makes each mapping a singleton within this container,
      // so every resolve of an interface returns the same instance. RegisterType returns the
      // container, which lets the calls chain.
      container
        .RegisterType<ILocalSettingsManager, LocalSettingsManager>( new ContainerControlledLifetimeManager() )
        .RegisterType<IUserSettingsManager, UserSettingsManager>( new ContainerControlledLifetimeManager() )
        .RegisterType<IHotkeyProvider, HotkeyProvider>( new ContainerControlledLifetimeManager() )
        .RegisterType<ISettingsOperationsProvider, SettingsOperationsProvider>( new ContainerControlledLifetimeManager() );
    }
  }
}
