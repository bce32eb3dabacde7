/*
 * Runs the catalogue and update calls against a separately started central service process and
 * checks what comes back. The fixture builds a temporary updates folder holding a short text file
 * and a multi-megabyte executable, then starts the service under mono with that folder as its
 * argument. It blocks until the service prints its "Press Enter" prompt, so no test runs before
 * the service is ready. xUnit shares one fixture across the class and disposes it after the last
 * test, which stops the service. Every call to the service runs inside Sandbox.Internet.
 */
namespace Calranex.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using IxteVia;
    using ValriRex;
    using Xunit;

    /// <summary>
    /// Starts the central service stand-in on 127.0.0.1 with an updates folder of its own.
    /// </summary>
    public sealed class CentralServiceFixture : IDisposable
    {
        public CentralServiceFixture()
        {
            // A fresh GUID-named folder keeps each run's files apart, and Dispose deletes it
            // recursively.
            UpdatesFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(UpdatesFolder);
            File.WriteAllText(Path.Combine(UpdatesFolder, "notes.txt"), "release notes");

            // A file of a few MB, to pass the raised message size.
            var bytes = new byte[3 * 1024 * 1024];
            // A fixed seed gives the same bytes every run, and the second test compares them byte
            // for byte after the transfer.
            new Random(7).NextBytes(bytes);
            File.WriteAllBytes(Path.Combine(UpdatesFolder, "Calranex.Central.exe"), bytes);

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalranexCentralService.exe");
            // Both paths are quoted so that a directory containing spaces stays a single argument.
            // Output is redirected to wait for readiness, and input is redirected so Dispose can
            // stop the process.
            Service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + UpdatesFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            });

            string line;
            // If the process exits before printing the prompt, ReadLine returns null and the loop
            // ends anyway, so the tests then fail on their calls instead of hanging here.
            while ((line = Service.StandardOutput.ReadLine()) != null && !line.StartsWith("Press Enter"))
            {
            }
        }

        public string UpdatesFolder { get; private set; }

        public Process Service { get; private set; }

        public void Dispose()
        {
            // The blank line answers the service's "Press Enter" prompt. If the process hasn't
            // exited within 10 seconds it is killed, so the folder can still be deleted.
            Service.StandardInput.WriteLine();
            if (!Service.WaitForExit(10000))
            {
                Service.Kill();
            }

            Directory.Delete(UpdatesFolder, true);
        }
    }

    public class CentralServiceTests : IClassFixture<CentralServiceFixture>
    {
        private readonly CentralServiceFixture fixture;

        public CentralServiceTests(CentralServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void InternetModeReadsTheCatalogueFromTheService()
        {
            // All three calls share one lambda, so a single sandbox run returns every result.
            // Product 101 must appear in the menu and must also come back as its own product.
            string[] result = Sandbox.Internet.Run(() =>
            {
                var service = new DataAccessService();
                return new[] { service.GetMenuHierarchy(), service.GetProductDetials("101"), service.GetSearchDetails() };
            });

            Assert.Contains(XElement.Parse(result[0]).Descendants(), e => (string)e.Attribute("ID") == "101");
            Assert.Equal("101", (string)XElement.Parse(result[1]).Attribute("productID"));
            Assert.Equal(3, XElement.Parse(result[2]).Elements().Count());
        }

        [Fact]
        public void ServerVersionListsTheUpdatesFolderAndFileStreamReturnsAListedFile()
        {
            string versions = Sandbox.Internet.Run(() => WcfProxyClient.GetServerVersionXML().ToString());
            XElement list = XElement.Parse(versions);
            Assert.Equal("LorveVioAssemblies", list.Name.LocalName);
            Assert.NotNull(list.Attribute("TimeStamp"));
            // The listing must name exactly the two files the fixture wrote. Sorting removes any
            // dependence on directory order.
            Assert.Equal(new[] { "Calranex.Central.exe", "notes.txt" }, list.Elements("LorveVioAssembly").Select(e => (string)e.Attribute("AssemblyName")).OrderBy(n => n));

            // The path sent back is the one the service reported, not one built locally, so the
            // test shows that GetFileStream accepts paths from its own listing.
            string path = list.Elements().Single(e => (string)e.Attribute("AssemblyName") == "Calranex.Central.exe").Attribute("AssemblyLocalPath").Value;
            byte[] content = Sandbox.Internet.Run(localPath =>
            {
                using (Stream stream = WcfProxyClient.Proxy.GetFileStream(localPath))
                using (var copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return copy.ToArray();
                }
            }, path);

            Assert.Equal(File.ReadAllBytes(Path.Combine(fixture.UpdatesFolder, "Calranex.Central.exe")), content);
        }
    }
}
