/*
 * Checks the backup, write and restore steps of RenreLio.WinBoxCommon, and how XMLUtilities parses
 * raw text that contains a stray ampersand.
 */
namespace Calranex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Xunit;

    /// <summary>
    /// The updater's file steps, run in the Local sandbox: a domain that has loaded the updater
    /// can't build a WCF client under Mono, so it stays out of the Internet sandbox.
    /// </summary>
    public class UpdaterTests
    {
        [Fact]
        public void BackupSkipsTheUpdaterAndUpdatedFilesRollBackFromIt()
        {
            // The trailing slash is needed because the test reads the restored file as target +
            // "ClientVersion.xml", by plain concatenation.
            string restored = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";

            string[] result = Sandbox.Local.Run(target =>
            {
                string backup;
                // The backup must copy the updater's pdb but leave out its exe and exe.config; the
                // asserts below check exactly those three names.
                RenreLio.WinBoxCommon.TakeCurrentDirectoryBackup(out backup);
                string[] copied = Directory.GetFiles(backup).Select(Path.GetFileName).ToArray();
                // Overwriting ClientVersion.xml in the backup before restoring means the restored
                // copy must read "updated". This shows that MoveFiles carries over the backup's
                // current contents.
                bool written = RenreLio.WinBoxCommon.UpdateFile(new MemoryStream(Encoding.UTF8.GetBytes("updated")), backup + "ClientVersion.xml");
                RenreLio.WinBoxCommon.MoveFiles(backup, target);
                Directory.Delete(backup, true);
                return new[] { string.Join("|", copied), written.ToString(), File.ReadAllText(target + "ClientVersion.xml") };
            }, restored);
            // Listing and deleting the target happen after the sandbox run has returned.
            string[] restoredFiles = Directory.GetFiles(restored).Select(Path.GetFileName).ToArray();
            Directory.Delete(restored, true);

            string[] copiedFiles = result[0].Split('|');
            Assert.Contains("Calranex.Central.AutoUpdater.pdb", copiedFiles);
            Assert.DoesNotContain("Calranex.Central.AutoUpdater.exe", copiedFiles);
            Assert.DoesNotContain("Calranex.Central.AutoUpdater.exe.config", copiedFiles);
            Assert.Equal("True", result[1]);
            Assert.Equal("updated", result[2]);
            Assert.Equal(copiedFiles.OrderBy(f => f), restoredFiles.OrderBy(f => f));
        }

        [Fact]
        public void ParsedXElementEscapesABareAmpersandAndKeepsEntities()
        {
            // The input mixes escaped entities with a bare ampersand. The value must decode the
            // entities and keep the bare one as a literal ampersand.
            string value = Sandbox.Local.Run(() => RenreLio.XMLUtilities.GetParsedXElement("<a>x &amp; y &lt; z & w</a>").Value);

            Assert.Equal("x & y < z & w", value);
        }
    }
}
