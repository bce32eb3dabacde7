// Stand-in for the central WCF service: hosts CalranexCentralService at the address App.config
// names until Enter is pressed or the process is stopped.
namespace CalranexCentralService
{
    using System;
    using System.IO;
    using System.ServiceModel;
    using System.Threading;

    /// <summary>
    /// Starts the stand-in service.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Serves the update files of the folder given as the first argument, by default Updates
        /// beside the program.
        /// </summary>
        public static void Main(string[] args)
        {
            string updatesFolder = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updates"));
            Directory.CreateDirectory(updatesFolder);

            using (ServiceHost host = new ServiceHost(new CalranexCentralService(updatesFolder)))
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("Calranex central service stand-in listening at " + endpoint.Address.Uri);
                }

                Console.WriteLine("Updates folder: " + updatesFolder);
                Console.WriteLine("Press Enter to stop.");

                // Without a console to read, it serves until the process is stopped.
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }
    }
}
