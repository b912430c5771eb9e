using System;

namespace DslHost
{
    /// <summary>
    /// The services Visual Studio gives a designer's Store: here only its DTE, when the host was
    /// pointed at a project.
    /// </summary>
    internal sealed class HostServices : IServiceProvider
    {
        private readonly EnvDTE.DTE dte;

        internal HostServices(EnvDTE.DTE dte)
        {
            this.dte = dte;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(EnvDTE.DTE) || serviceType == typeof(EnvDTE._DTE))
            {
                return dte;
            }
            return null;
        }
    }
}
