// Stand-in for the central WCF service that Calranex Central and its updater talk to. The real
// server is not part of this code; this one serves the update files of one folder and the
// catalogue from the XML data files beside it.
namespace CalranexCentralService
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Xml.Linq;
    using IxteVia.CalranexCentralWcfProxy;
    using ValriRex;

    /// <summary>
    /// The central service: update files of one folder, and the catalogue through ValriRex.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CalranexCentralService : ICalranexCentralService
    {
        /// <summary>
        /// Folder whose files are offered as updates.
        /// </summary>
        private readonly string updatesFolder;

        /// <summary>
        /// Initializes a new instance of the CalranexCentralService class.
        /// </summary>
        /// <param name="updatesFolder">Folder whose files are offered as updates.</param>
        public CalranexCentralService(string updatesFolder)
        {
            this.updatesFolder = updatesFolder;
        }

        /// <summary>
        /// Says that the service runs.
        /// </summary>
        public string ServiceStatus()
        {
            return "Running";
        }

        /// <summary>
        /// Returns the content of the file at a path that GetServerVersionXml listed.
        /// </summary>
        public Stream GetFileStream(string filePath)
        {
            return File.OpenRead(filePath);
        }

        /// <summary>
        /// Lists the update files in the form the updater reads: root LorveVioAssemblies, whose
        /// TimeStamp is the newest file's write time, and one LorveVioAssembly per file.
        /// </summary>
        public string GetServerVersionXml()
        {
            FileInfo[] files = new DirectoryInfo(updatesFolder).GetFiles();
            DateTime newest = files.Length == 0 ? DateTime.MinValue : files.Max(f => f.LastWriteTimeUtc);
            XElement assemblies = new XElement("LorveVioAssemblies", new XAttribute("TimeStamp", newest.ToString()));
            foreach (FileInfo file in files)
            {
                assemblies.Add(new XElement(
                    "LorveVioAssembly",
                    new XAttribute("AssemblyName", file.Name),
                    new XAttribute("FileVersion", FileVersionInfo.GetVersionInfo(file.FullName).FileVersion ?? string.Empty),
                    new XAttribute("LastWriteTimeUtc", file.LastWriteTimeUtc.ToString()),
                    new XAttribute("AssemblyLocalPath", file.FullName)));
            }

            return assemblies.ToString();
        }

        /// <summary>
        /// Returns the menu hierarchy from the data files.
        /// </summary>
        public string GetMenuHierarchy()
        {
            return new ReadXml().ReadMenuXml();
        }

        /// <summary>
        /// Returns one product's details from the data files.
        /// </summary>
        public string GetProductDetials(string productId)
        {
            return new ReadXml().ReadProductXml(productId);
        }

        /// <summary>
        /// Returns the search data from the data files.
        /// </summary>
        public string GetSearchDetails()
        {
            return new ReadXml().ReadSearchXml();
        }
    }
}
