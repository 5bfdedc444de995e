/*
 * Runs the built PCtool.exe under mono, once per test, in a new temporary folder. The folder holds
 * a generated control file and parameter file. Either DriverStandIn.exe or a bare socat
 * pseudo-terminal pair answers on a port linked at ttyDriver. Run owns the whole sequence: it
 * writes both files, starts the partner process, waits for the port link, starts the tool and
 * waits for it to exit. It then reads the single result line from output.txt, kills any process
 * still running and deletes the folder. Each test changes one input (parameter values, file
 * version, control file order or driver options) and asserts the message the tool leaves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace PCtool.Tests
{
    // The whole batch run: the built PCtool.exe as a process in a fresh folder with its own
    // control file and parameter file, against the motor driver's stand-in on a pseudo-terminal.
    // Needs a display (xvfb-run), mono and socat.
    public class BatchRunTests
    {
        /// <summary>
        /// Sections and keys must appear in this order, with CRLF line ends. Open file and Port
        /// name the params.bin and ttyDriver that Run creates in the tool's working folder. The
        /// order test builds its bad file by moving Enable below [Tool] in this string.
        /// </summary>
        const string Ini = "[BatchControl]\r\nEnable\r\n[Tool]\r\nFor management=8362\r\n[File]\r\n" +
            "Open file=params.bin\r\n[Communication]\r\nPort=ttyDriver\r\n[Control]\r\nWrite\r\nRead\r\n";

        /// <summary>
        /// A parameter file with no overridden values, shared by the tests that expect a failure.
        /// Driver12V holds the DriverStandIn options used with files of this model, power and
        /// voltage.
        /// </summary>
        static readonly byte[] File12V = BinFile.Build("A-BLCD005L1", "50W", "12V", "8065", 0);
        const string Driver12V = "--model 1 --current 2";

        /// <summary>
        /// Reuses this assembly's configuration folder name. For example, a test run from
        /// .../bin/Debug/net48/ resolves a project to &lt;Root&gt;/&lt;project&gt;/bin/Debug/net48.
        /// </summary>
        static string Output(string project)
        {
            // The same configuration as this test assembly: .../bin/<configuration>/net48/
            string configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
            return Path.Combine(BinFile.Root, project, "bin", configuration, "net48");
        }

        static Process Start(string file, string arguments, string folder)
        {
            // UseShellExecute must be false for EnvironmentVariables to take effect. The working
            // folder is where the tool finds its control file and writes output.txt.
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = folder };
            // MONO_IOMAP=all lets mono match paths regardless of case and backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Every process started here preloads libptyserial.so from the DriverStandIn output,
            // socat included.
            info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(Output("stubs/DriverStandIn"), "libptyserial.so");
            return Process.Start(info);
        }

        /// <summary>
        /// Runs PCtool once and returns its output.txt. driver holds the stand-in's options, or
        /// null for no driver at all; withoutAnswer puts a bare pty pair in the driver's place.
        /// </summary>
        static string Run(byte[] bin, string driver, string ini = Ini, bool withoutAnswer = false)
        {
            // A GUID-named folder per run keeps runs from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "pctool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ACD_PSTool_BatchControl.ini"), ini);
            File.WriteAllBytes(Path.Combine(folder, "params.bin"), bin);
            // Nothing exists at this path until the partner process creates the link.
            string port = Path.Combine(folder, "ttyDriver");
            // Each started process is recorded so the finally block can kill and dispose it, even
            // when an assertion throws.
            var started = new List<Process>();
            try
            {
                if (withoutAnswer)
                {
                    // socat joins two pseudo-terminals, ttyDriver and ttyDriver-end. Frames the
                    // tool writes arrive on the -end side, where nothing reads or answers them.
                    started.Add(Start("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + port + "-end", folder));
                }
                else if (driver != null)
                {
                    string standIn = Path.Combine(Output("stubs/DriverStandIn"), "DriverStandIn.exe");
                    // Paths are quoted so spaces survive. The driver options are appended unquoted
                    // so each option is a separate argument.
                    started.Add(Start("mono", "\"" + standIn + "\" --port \"" + port + "\" " + driver, folder));
                }
                // Polls every 100 ms, up to 100 times (about ten seconds), for the port link. The
                // loop is skipped when no partner was started, and the tool still starts if the
                // link never appears.
                for (int i = 0; i < 100 && started.Count > 0 && !File.Exists(port); i++) Thread.Sleep(100);

                // PCtool is recorded too, so a run that hangs past the timeout is killed before
                // its folder is deleted.
                var tool = Start("mono", "\"" + Path.Combine(Output("src"), "PCtool.exe") + "\"", folder);
                started.Add(tool);
                // 120000 ms is two minutes for the whole batch.
                Assert.True(tool.WaitForExit(120000), "PCtool did not exit");
                // TrimEnd drops the trailing line break, so tests can compare the exact message or
                // anchor a regex with $.
                return File.ReadAllText(Path.Combine(folder, "output.txt")).TrimEnd();
            }
            finally
            {
                foreach (var process in started)
                {
                    // socat and the driver process do not exit when the tool does, so they are
                    // killed here.
                    if (!process.HasExited) process.Kill();
                    process.Dispose();
                }
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WritesVerifiesAndCountsTheAlarmHistory()
        {
            var bin = BinFile.Build("A-BLCD005L1", "50W", "12V", "8065", 0,
                new Dictionary<string, string> { { "Pn001", "1500" }, { "Pn401", "4000" }, { "Pn505", "12.5" } });
            // The leading timestamp changes each run, so only its shape is matched. The three
            // codes given with --alarms must be counted as Alarm=3.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d Alarm=3$", Run(bin, Driver12V + " --alarms 5,12,3"));
        }

        [Fact]
        public void A48VFileOfLayout3SendsPn043Above1000Encoded()
        {
            // 20000 goes out as 20000 / 10 + 16384; sent plain it would read back as 36160.
            var bin = BinFile.Build("A-BLCD010L4", "100W", "48V", "8065", 3,
                new Dictionary<string, string> { { "Pn043", "20000" }, { "Pn505", "50.0" } });
            // Only the ending is checked, because the line starts with a timestamp.
            Assert.EndsWith(" Alarm=0", Run(bin, "--model 3 --current 1 --prm-version 4"));
        }

        [Fact]
        public void ControlFileLinesOutOfOrderAreAFormatError()
        {
            // Putting [Tool] before Enable is the only change from the valid control file.
            string ini = Ini.Replace("Enable\r\n[Tool]", "[Tool]\r\nEnable");
            Assert.Equal("入力ファイルフォーマットエラー", Run(File12V, null, ini));
        }

        [Fact]
        public void AFileWhoseChecksumDoesNotMatchIsRefused()
        {
            // The clone leaves the shared File12V intact. Incrementing a byte four from the end
            // changes the content without updating the stored checksum.
            var bin = (byte[])File12V.Clone();
            bin[bin.Length - 4]++;
            Assert.Equal("BatchControlエラー", Run(bin, Driver12V));
        }

        [Fact]
        public void AFileVersionBetween10And8065IsRefused()
        {
            var bin = BinFile.Build("A-BLCD005L1", "50W", "12V", "300", 0);
            Assert.Equal("ACDPSToolバージョンエラー1", Run(bin, Driver12V));
        }

        [Fact]
        public void ADriverOfUnknownModelOrWithAVersionBetween10And8065IsRefused()
        {
            Assert.Equal("ACDPSToolバージョンエラー2", Run(File12V, "--model 0 --current 2"));
            // The first run's driver reports model 0; the second keeps the valid model but reports
            // version 300.
            Assert.Equal("ACDPSToolバージョンエラー2", Run(File12V, Driver12V + " --version 300"));
        }

        [Fact]
        public void FileAndDriverVersionsMustBeTheSame()
        {
            // 8066 differs from the file's 8065 by one.
            Assert.Equal("ソフトウェアバージョンエラー", Run(File12V, Driver12V + " --version 8066"));
        }

        [Fact]
        public void NoAnswerOnTheLineIsACommunicationError()
        {
            // With driver null and withoutAnswer set, only the socat pair runs, so no reply ever
            // comes.
            Assert.Equal("通信エラー", Run(File12V, null, withoutAnswer: true));
        }

        [Fact]
        public void AValueOutsideItsRangeIsNotWritten()
        {
            var bin = BinFile.Build("A-BLCD005L1", "50W", "12V", "8065", 0,
                new Dictionary<string, string> { { "Pn020", "10000" } });
            Assert.Equal("設定値エラー1", Run(bin, Driver12V));
        }

        [Fact]
        public void Pn250Of1IsRefusedOnA48V30ADriver()
        {
            var bin = BinFile.Build("A-SDNB080L4", "750W", "48V", "8065", 0);
            // The same file passes with another driver and fails only with the --model 3 --current
            // 4 pair.
            Assert.Equal("設定値エラー2", Run(bin, "--model 3 --current 4"));
        }

        [Fact]
        public void ASpeedAboveTheFilesOwnLimitReadsBackClampedAndFailsTheVerify()
        {
            var bin = BinFile.Build("A-BLCD005L1", "50W", "12V", "8065", 0,
                new Dictionary<string, string> { { "Pn001", "3500" }, { "Pn401", "3000" } });
            // Pn001 at 3500 is above the Pn401 of 3000 in the same file. The value read back
            // differs from the one sent, so the verify fails.
            Assert.Equal("パラメータ不一致", Run(bin, Driver12V));
        }
    }
}
