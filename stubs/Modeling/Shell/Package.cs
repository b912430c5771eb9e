// Stand-in for the Visual Studio SDK shell (Microsoft.VisualStudio.Shell): the global service
// provider through which static designer code reaches the IDE's services (e.g. its DTE); the host
// that plays Visual Studio's part sets it.
using System;

namespace Microsoft.VisualStudio.Shell
{
	public static class ServiceProvider
	{
		/// <summary>The IDE's services; null until the host sets them.</summary>
		public static IServiceProvider GlobalProvider { get; set; }
	}

	public abstract class Package
	{
		/// <summary>The service of the given type from the global provider, or null.</summary>
		public static object GetGlobalService(Type serviceType)
		{
			return ServiceProvider.GlobalProvider == null ? null : ServiceProvider.GlobalProvider.GetService(serviceType);
		}
	}
}
