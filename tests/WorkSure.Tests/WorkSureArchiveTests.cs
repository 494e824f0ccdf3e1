/*
 * Checks that WorkSureArchive lists the .wsr files in a share folder and reads a date, a machine
 * and a user from each file name. Other files are ignored, and a folder that doesn't exist gives
 * an empty list.
 */
using System;
using System.IO;
using System.Linq;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class WorkSureArchiveTests
    {
        [Fact]
        public void ArchiveListsTheMachinesFiles()
        {
            // \\tmp\<folder> reaches /tmp/<folder> with MONO_IOMAP=all.
            string folder = Path.GetFileName(TestData.NewFolder());
            File.WriteAllText(Path.Combine("/tmp", folder, "261214-PC01-alice.wsr"), "");
            File.WriteAllText(Path.Combine("/tmp", folder, "251231-PC01-bob.wsr"), "");
            // The name is split so that the user is the last dash-separated part and the machine
            // is everything between the date and the user.
            File.WriteAllText(Path.Combine("/tmp", folder, "261213-PC-02-carol.wsr"), "");
            // A non-.wsr file must not be listed, which the count of 3 checks.
            File.WriteAllText(Path.Combine("/tmp", folder, "notes.txt"), "");

            // The archive is created for one user but lists the files of all three users.
            WorkSureArchive archive = new WorkSureArchive("alice", "tmp", folder);
            archive.EnumFiles();

            WorkSureFile[] files = archive.WorkSureFiles.OrderBy(f => f.Date).ToArray();
            Assert.Equal(3, files.Length);
            Assert.Equal(new DateTime(2025, 12, 31), files[0].Date);
            Assert.Equal("bob", files[0].UserName);
            Assert.Equal("PC-02", files[1].Machine);   // a machine's name with a dash
            Assert.Equal("carol", files[1].UserName);
            Assert.Equal(new DateTime(2026, 12, 14), files[2].Date);
            Assert.Equal("PC01", files[2].Machine);
            Assert.Equal("alice", files[2].UserName);

            // A folder that doesn't exist gives an empty list instead of an exception.
            WorkSureArchive missing = new WorkSureArchive("alice", "tmp", folder + "-missing");
            missing.EnumFiles();
            Assert.Empty(missing.WorkSureFiles);
        }
    }
}
