namespace Calranex.Tests
{
    using System;
    using System.IO;

    /// <summary>
    /// Runs code in an AppDomain whose base directory ends with a separator, as a program started
    /// by mono has it, and that reads the given configuration file. WinBoxCommon reads its settings
    /// once per AppDomain, so each set of settings gets its own sandbox.
    /// </summary>
    public sealed class Sandbox : MarshalByRefObject
    {
        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";

        /// <summary>The settings of the test project's App.config: ServerMode and DataSource Local.</summary>
        public static Sandbox Local
        {
            get { return Domains.Local; }
        }

        /// <summary>The settings of Internet.config: ServerMode Internet, DataSource Local.</summary>
        public static Sandbox Internet
        {
            get { return Domains.Internet; }
        }

        /// <summary>The settings of Database.config: ServerMode Local, DataSource Database.</summary>
        public static Sandbox Database
        {
            get { return Domains.Database; }
        }

        private static Sandbox Create(string configurationFile)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = BaseDirectory,
                ConfigurationFile = Path.Combine(BaseDirectory, configurationFile),
            };
            AppDomain domain = AppDomain.CreateDomain(configurationFile, null, setup);
            return (Sandbox)domain.CreateInstanceAndUnwrap(typeof(Sandbox).Assembly.FullName, typeof(Sandbox).FullName);
        }

        /// <summary>Runs a function that captures nothing inside the sandbox.</summary>
        public T Run<T>(Func<T> function)
        {
            return function();
        }

        /// <summary>Runs a function of one argument that captures nothing inside the sandbox.</summary>
        public T Run<TArg, T>(Func<TArg, T> function, TArg argument)
        {
            return function(argument);
        }

        /// <summary>Created on first use, in the test's own AppDomain only.</summary>
        private static class Domains
        {
            internal static readonly Sandbox Local = Create("Calranex.Tests.dll.config");

            internal static readonly Sandbox Internet = Create("Internet.config");

            internal static readonly Sandbox Database = Create("Database.config");

            /// <summary>
            /// Under Mono, the WCF client section of Internet.config is found only when its domain
            /// is the first to use System.ServiceModel, so it does so before any test runs.
            /// </summary>
            static Domains()
            {
                Internet.Run(() => IxteVia.WcfProxyClient.Proxy != null);
            }
        }
    }
}
