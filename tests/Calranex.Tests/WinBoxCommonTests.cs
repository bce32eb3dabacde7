/*
 * Checks the helpers of IxteVia.WinBoxCommon: a folder backup that takes an error string by
 * reference, writing a stream to a file, copying a folder back, and value conversions. Each test
 * runs inside Sandbox.Local and returns plain strings, which are asserted outside the sandbox.
 */
namespace Calranex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using IxteVia;
    using Xunit;

    public class WinBoxCommonTests
    {
        [Fact]
        public void BackupCopiesTheProgramFolderFiles()
        {
            string[] result = Sandbox.Local.Run(() =>
            {
                string skipped;
                // With a non-empty error passed in, the first backup call must create no folder.
                // Only after the error is cleared does a backup appear, and the error then stays
                // empty.
                string error = "earlier failure";
                WinBoxCommon.TakeCurrentDirectoryBackup(out skipped, ref error);
                bool skippedExists = Directory.Exists(skipped);

                string backup;
                error = string.Empty;
                WinBoxCommon.TakeCurrentDirectoryBackup(out backup, ref error);
                // The backup must hold both the library and the test host's config file. It is
                // deleted inside the sandbox right after listing.
                string[] copied = Directory.GetFiles(backup).Select(Path.GetFileName).ToArray();
                Directory.Delete(backup, true);
                return new[] { error, skippedExists.ToString(), string.Join("|", copied) };
            });

            Assert.Equal(string.Empty, result[0]);
            Assert.Equal("False", result[1]);
            Assert.Contains("IxteVia.dll", result[2].Split('|'));
            Assert.Contains("Calranex.Tests.dll.config", result[2].Split('|'));
        }

        [Fact]
        public void UpdateFileWritesTheStreamAndMoveFilesCopiesBack()
        {
            // The trailing slash lets every path below be built by plain concatenation.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            Directory.CreateDirectory(folder + "backup");

            string[] result = Sandbox.Local.Run(root =>
            {
                bool written = WinBoxCommon.UpdateFile(new MemoryStream(Encoding.UTF8.GetBytes("new content")), root + "backup/app.txt");
                // A null stream must return false and create no file.
                bool none = WinBoxCommon.UpdateFile(null, root + "missing.txt");
                // Afterwards the test expects backup/app.txt to still exist, so MoveFiles must
                // copy the file, not move it.
                WinBoxCommon.MoveFiles(root + "backup", root + "restored/");
                string failure = "none";
                try
                {
                    // A missing source folder must throw DirectoryNotFoundException. Catching its
                    // base type, IOException, lets the test record the exact type name.
                    WinBoxCommon.MoveFiles(root + "absent", root + "restored/");
                }
                catch (IOException e)
                {
                    failure = e.GetType().Name;
                }

                return new[]
                {
                    written.ToString(),
                    none.ToString(),
                    File.Exists(root + "missing.txt").ToString(),
                    File.ReadAllText(root + "restored/app.txt"),
                    File.Exists(root + "backup/app.txt").ToString(),
                    failure,
                };
            }, folder);
            // This one call removes the whole temp tree, including the restored folder.
            Directory.Delete(folder, true);

            // A failed copy reaches the caller instead of passing for a finished one.
            Assert.Equal(new[] { "True", "False", "False", "new content", "True", "DirectoryNotFoundException" }, result);
        }

        [Fact]
        public void ValueRulesReadTheConstantsForms()
        {
            string[] result = Sandbox.Local.Run(() =>
            {
                // Count starts at 3 and must still be 3 afterwards, showing that InitializeObject
                // leaves the int property alone. That gives the "[]3" output.
                var item = new Item { Count = 3 };
                WinBoxCommon.InitializeObject(item);
                return new[]
                {
                    string.Join(",", new object[] { "1", "TRUE", "0", "False", "maybe", string.Empty }.Select(v => WinBoxCommon.GetBoolValue(v))),
                    WinBoxCommon.GetBoolValueInDigit("true") + WinBoxCommon.GetBoolValueInDigit("1") + WinBoxCommon.GetBoolValueInDigit("yes"),
                    "[" + item.Name + "]" + item.Count,
                };
            });

            Assert.Equal("True,True,False,False,False,False", result[0]);
            Assert.Equal("110", result[1]);
            Assert.Equal("[]3", result[2]);
        }

        /// <summary>An object whose string property InitializeObject empties.</summary>
        public class Item
        {
            public string Name { get; set; }

            public int Count { get; set; }
        }
    }
}
