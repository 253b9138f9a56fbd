/*
 * Runs the installer end to end through a bash start script on a fresh temporary folder that plays
 * the PC, then checks the files and shortcuts it leaves there. Start sets the OneDrive variables,
 * waits up to five minutes, and requires that stdout holds "exit code: 1" and stderr holds no
 * unhandled exception. Each test makes its own folder with NewFolder, builds the layout it needs,
 * calls Start, asserts, and deletes the folder only if every assert passed. Shortcuts are read as
 * text lines of Name=value, the form WshShortcut.Save writes.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Xunit;

namespace cjp_install.Tests {
    public class InstallTests {
        /// <summary>
        /// Each name must exist as a .py file in the python312 folder; the name is the assert
        /// message, so a failure shows which one is missing.
        /// </summary>
        static readonly string[] Scripts = { "codejumper", "constant", "midi", "sample", "sound", "soundgroup",
            "soundplayer", "threads", "customsounds", "u2p4", "numberinputdb", "sqliteu2p" };
        /// <summary>
        /// Each package must have an __init__.py under Lib/site-packages.
        /// </summary>
        static readonly string[] Packages = { "numpy", "pyaudio", "pygame", "pywin32", "watchdog", "cffi",
            "pycparser", "soundfile", "python_vlc", "sound_player" };
        /// <summary>
        /// Compared as one whole line of each CodeJumper.lnk, so any extra text on that line fails.
        /// </summary>
        const string AppArguments = "Arguments=shell:AppsFolder\\10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App";

        /// <summary>
        /// CallerFilePath fills here with this source file's path at compile time, so start.sh is
        /// found relative to the tests folder rather than the working directory.
        /// </summary>
        static string StartScript([CallerFilePath] string here = "") {
            return Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "start.sh");
        }

        static string NewFolder() {
            // The GUID in "N" form has no dashes and keeps runs from sharing a folder.
            return Path.Combine(Path.GetTempPath(), "cjp_install_test_" + Guid.NewGuid().ToString("N"));
        }

        // Starts the program as its users do, on the stand-in PC in dir, and checks that it ends as the
        // install's last line does, not with a crash.
        static async Task Start(string dir, string oneDrive) {
            // Both paths are quoted so a space in the temp path still reaches bash as one
            // argument.
            var start = new ProcessStartInfo("bash", "\"" + StartScript() + "\" \"" + dir + "\"") {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["OneDrive"] = oneDrive;
            // OneDriveCommercial names a folder that is never made and OneDriveConsumer is
            // removed, so only OneDrive leads to an existing desktop.
            start.EnvironmentVariables["OneDriveCommercial"] = Path.Combine(dir, "no-such-folder");
            start.EnvironmentVariables.Remove("OneDriveConsumer");
            var proc = Process.Start(start);
            // stderr is read in the background before stdout is awaited; reading them in turn
            // could block if the stderr pipe filled.
            var error = proc.StandardError.ReadToEndAsync();
            var output = await proc.StandardOutput.ReadToEndAsync();
            // 300000 ms is five minutes, so a hang fails the test instead of blocking it.
            Assert.True(proc.WaitForExit(300000));

            Assert.DoesNotContain("Unhandled Exception", await error);
            // The "\n" stops a code such as 10 from passing.
            Assert.Contains("exit code: 1\n", output);
        }

        // Installs on a new stand-in PC and reads what the install leaves.
        [Fact]
        public async Task StartedWithNoArgumentsInstallsEverythingAndExitsWithOne() {
            var dir = NewFolder();
            var oneDrive = Path.Combine(dir, "OneDrive");
            // Only the OneDrive desktop is made here; the home desktop must exist afterwards,
            // since shortcuts are read from it.
            Directory.CreateDirectory(Path.Combine(oneDrive, "Desktop"));
            await Start(dir, oneDrive);

            var home = Path.Combine(dir, "home", "user");
            var python = Path.Combine(home, "Local", "Programs", "Python", "python312");
            foreach (var script in Scripts)
                Assert.True(File.Exists(Path.Combine(python, script + ".py")), script);
            Assert.True(File.Exists(Path.Combine(python, "Sounds", "click.wav")));
            Assert.True(File.Exists(Path.Combine(python, "Sounds", "effects", "bell.wav")));
            foreach (var package in Packages)
                Assert.True(File.Exists(Path.Combine(python, "Lib", "site-packages", package, "__init__.py")), package);

            // Mixed separators and "Python312" must match the text written into shortcuts, unlike
            // the lowercase folder checked on disk.
            var pythonDir = home + "/Local\\Programs\\Python\\Python312";
            foreach (var desktop in new[] { Path.Combine(home, "Desktop"), Path.Combine(oneDrive, "Desktop") }) {
                var threads = File.ReadAllLines(Path.Combine(desktop, "CJ Threads.lnk"));
                Assert.Contains("TargetPath=" + pythonDir + "\\python.exe", threads);
                Assert.Contains("Arguments=\"" + pythonDir + "\\u2p4.py\"", threads);
                Assert.Contains("WorkingDirectory=" + pythonDir, threads);
            }
            foreach (var folder in new[] { Path.Combine(home, "Desktop"), Path.Combine(oneDrive, "Desktop"), python,
                    Path.Combine(home, "Local", "Packages", "10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w", "LocalState") }) {
                var app = File.ReadAllLines(Path.Combine(folder, "CodeJumper.lnk"));
                Assert.Contains(AppArguments, app);
                // Only the end of TargetPath is checked, so any folder before explorer.exe passes.
                Assert.Contains(app, line => line.StartsWith("TargetPath=") && line.EndsWith("explorer.exe"));
            }
            Assert.Empty(Directory.GetFiles(Path.Combine(home, "Desktop"), "*.log"));
            Directory.Delete(dir, true);
        }

        // A first install on a PC where the app package is not installed, from a setup whose Sounds
        // folder holds files only: the sounds are copied and the later shortcuts are still made.
        [Fact]
        public async Task WithoutTheAppPackageTheInstallGoesOn() {
            var dir = NewFolder();
            var home = Path.Combine(dir, "home", "user");
            var oneDrive = Path.Combine(dir, "OneDrive");
            // The setup's Sounds folder gets one file and no subfolders.
            var sounds = Path.Combine(dir, "C:", "Program Files (x86)", "LANVOFEN", "cjp_install_setup", "Sounds");
            Directory.CreateDirectory(Path.Combine(home, "Desktop"));
            Directory.CreateDirectory(Path.Combine(oneDrive, "Desktop"));
            Directory.CreateDirectory(sounds);
            File.WriteAllText(Path.Combine(sounds, "click.wav"), "stand-in sound");
            await Start(dir, oneDrive);

            var python = Path.Combine(home, "Local", "Programs", "Python", "python312");
            Assert.True(File.Exists(Path.Combine(python, "Sounds", "click.wav")));
            Assert.True(File.Exists(Path.Combine(python, "CodeJumper.lnk")));
            Assert.True(File.Exists(Path.Combine(oneDrive, "Desktop", "CodeJumper.lnk")));
            // With no app package, no Packages folder may be created.
            Assert.False(Directory.Exists(Path.Combine(home, "Local", "Packages")));
            Directory.Delete(dir, true);
        }
    }
}
