/*
 * Runs the built console program under mono and checks what it prints and its exit code. Run
 * captures both. One test seeds two team managers and a team through TestDatabase. The other runs
 * a copy of the test folder whose database port is changed to 1.
 */
namespace TelvoTec.DocumentManagement.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using NUnit.Framework;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Infrastructure.DataAccess;

    /// <summary>
    /// Runs the console program under Mono as a user would, with its input closed.
    /// </summary>
    [TestFixture]
    public class ConsoleProgramTests
    {
        private const string ProgramName = "TelvoTec.DocumentManagement.Console.exe";

        private static string Run(string folder, out int exitCode)
        {
            var startInfo = new ProcessStartInfo("mono", Path.Combine(folder, ProgramName))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(startInfo))
            {
                // With input closed, a line the program reads comes back as end of input instead
                // of blocking the test.
                process.StandardInput.Close();
                // The output is read to its end before WaitForExit, so a full output pipe can't
                // stall the child while the test waits on it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output;
            }
        }

        [Test]
        public void ListsOnlyTheTeamManagersWhoManageNoTeam()
        {
            TestDatabase.Empty();
            User busy = TestDatabase.AddUser("busy", UserLevels.TeamManager);
            TestDatabase.AddUser("free", UserLevels.TeamManager);
            new TeamRepository().Save(new Team { Name = "Team A", Manager = busy });

            int exitCode;
            string output = Run(TestContext.CurrentContext.TestDirectory, out exitCode);

            Assert.AreEqual(0, exitCode);
            // This is 'free' followed by the first name 'First' that AddUser gives, then a blank
            // line. 'busy' heads Team A, so it must not appear.
            Assert.AreEqual("free First" + Environment.NewLine + Environment.NewLine, output);
        }

        [Test]
        public void WithTheDatabaseDownPrintsTheMessagesAndEndsWithTheException()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(TestContext.CurrentContext.TestDirectory))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            string configuration = Path.Combine(folder, "hibernate.cfg.xml");
            // Only the copy is edited, so the test folder's own hibernate.cfg.xml keeps port 3306
            // for the other tests.
            File.WriteAllText(configuration, File.ReadAllText(configuration).Replace("Port=3306", "Port=1"));

            int exitCode;
            string output = Run(folder, out exitCode);
            Directory.Delete(folder, true);

            Assert.AreNotEqual(0, exitCode);
            // The first line is a TypeInitializationException message: the connection fails inside
            // the static initializer of a type named Nested.
            StringAssert.StartsWith("The type initializer for 'Nested' threw an exception." + Environment.NewLine
                + "Unable to connect to any of the specified MySQL hosts." + Environment.NewLine, output);
        }
    }
}
