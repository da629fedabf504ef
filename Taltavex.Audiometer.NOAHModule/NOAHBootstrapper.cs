using Unity;
using Unity.Lifetime;
using Taltavex.Audiometer.NOAHModule.Services.Implementation;
using Taltavex.Audiometer.NOAHModule.Services.Interfaces;

namespace Taltavex.Audiometer.NOAHModule
{
    /// <summary>
    /// Injects custom services to the container.
    /// </summary>
    public static class NOAHBootstrapper
    {
        /// <summary>
        /// Injects and registers services.
        /// </summary>
        /// <param name="container">IoC container.</param>
        public static void RegisterTypes(IUnityContainer container)
        {
            // Both converters are registered as container-wide singletons, so every Resolve
            // returns the same instance for the container's lifetime.
            container.RegisterType<IHimsaToTaltavexConverter, HimsaToTaltavexConverter>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITaltavexToHimsaConverter, TaltavexToHimsaConverter>(new ContainerControlledLifetimeManager());
        }
    }
}
