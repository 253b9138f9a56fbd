/*
 * Installs a per-user Python runtime and its packages, copies Python scripts and sound files into
 * the Python folder, and writes Windows shortcuts, all from inside the form's constructor. Run
 * drives the sequence: it starts the bundled Python installer found beside this executable, calls
 * pip.exe for packages by name and then for wheel files in the setup folder, copies files, and
 * saves .lnk files through the Windows Script Host shell object. Every external program goes
 * through ExecuteCommand2, which blocks until the child exits, so each step starts only after the
 * previous one has finished. Paths in the user profile come from trimming fixed lengths off the
 * roaming application-data folder, as getUsers_username_AppDataDir does. The constructor then ends
 * the process, so the form is never displayed.
 */
using System.Diagnostics;
using System.Windows.Forms;
using WshShell = IWshRuntimeLibrary.WshShell;

namespace cjp_install {
    public partial class Form1 : Form {
        /// <summary>
        /// The whole install runs synchronously on the UI thread while the form is still being
        /// constructed, before any message loop exists.
        /// </summary>
        public Form1() {
            InitializeComponent();
            
            Run();
            Application.Exit();
            Application.Exit();
            // Environment.Exit ends the process at once with exit code 1, so this constructor
            // never returns and Application.Run in Main never shows the form.
            Environment.Exit(1);
            
        }

        /// <summary>
        /// A shorter install path than Run. It starts the Python installer, installs only pyaudio
        /// through python -m pip, copies the same sound folder and scripts, and writes
        /// ralvolor_python.lnk on the desktop. The button is created hidden.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {

            // The installer is expected in the same folder as this executable. Process.Start
            // throws if it is missing, and nothing here catches that.
            string sPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string sPythonExe = sPath + "\\python-3.12.3-amd64.exe";
            ExecuteCommand2 (sPythonExe, "");

            // win 10 second pip install step

            var appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // ApplicationData ends in "Roaming", which is seven characters. Trimming them keeps
            // the trailing backslash, so C:\Users\<user>\AppData\Roaming becomes
            // C:\Users\<user>\AppData\.
            var appDataCoreDir = appDataDir.Substring(0, appDataDir.Length - 7);

            // The interpreter is expected under AppData\Local\Programs once the installer above
            // has returned.
            string sPythonFile = appDataCoreDir + "Local\\Programs\\Python\\python312\\python.exe";

            // Running pip as a module of that interpreter needs no separate pip.exe path.
            ExecuteCommand2(sPythonFile, " -m pip install pyaudio");

            // install the python files
            var appDataCoreDir2 = appDataCoreDir + "Local\\Programs\\Python\\python312\\";

            // install sound support file.

            CopyFilesRecursively("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\Sounds", appDataCoreDir2 + "\\Sounds");

            // Each copy overwrites an existing file of the same name. A missing source file
            // throws, which skips the remaining copies and the shortcut.
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\codejumper.py", appDataCoreDir2 + "codejumper.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\constant.py", appDataCoreDir2 + "constant.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\midi.py", appDataCoreDir2 + "midi.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\sample.py", appDataCoreDir2 + "sample.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\sound.py", appDataCoreDir2 + "sound.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\soundgroup.py", appDataCoreDir2 + "soundgroup.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\soundplayer.py", appDataCoreDir2 + "soundplayer.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\threads.py", appDataCoreDir2 + "threads.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\customsounds.py", appDataCoreDir2 + "customsounds.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\u2p4.py", appDataCoreDir2 + "u2p4.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\numberinputdb.py", appDataCoreDir2 + "numberinputdb.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\sqliteu2p.py", appDataCoreDir2 + "sqliteu2p.py", true);

            // install the desktop shortcut
            CreateAppShortcut("u2p4_38dev4");
        }

        /// <summary>
        /// Steps run strictly in order because each external program is awaited: installer, pip by
        /// name, pip from bundled wheels, file copies, then shortcuts. Exit codes are never read,
        /// so a failed pip install does not stop later steps. Only exceptions, such as a missing
        /// executable or source file, end the sequence early.
        /// </summary>
        private void Run() {
            string sPath = System.IO.Path.GetDirectoryName(
                           Application.ExecutablePath);
            string sPythonExe = sPath + "\\python-3.12.3-amd64.exe";
            // Empty arguments start the installer with no switches. ExecuteCommand2 returns only
            // after that process exits, so pip.exe below is used only after installation has
            // finished.
            ExecuteCommand2(sPythonExe, "");

            // win 10 second pip install step

            var appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);


            // This is the same seven-character trim as in button1_Click: ...\AppData\Roaming
            // becomes ...\AppData\ with its backslash kept, and every later path is appended to
            // it.
            var appDataCoreDir = appDataDir.Substring(0, appDataDir.Length - 7);


            // pip.exe sits in the Scripts folder of the per-user Python folder. Windows paths
            // ignore case, so "scripts" matches.
            string sPipFile = appDataCoreDir + "Local\\Programs\\Python\\python312\\scripts\\pip.exe";


            // Removing nine more characters drops "\AppData\": C:\Users\<user>\AppData\ becomes
            // C:\Users\<user>, and then \Desktop\ is appended.
            var desktopPath = appDataCoreDir.Substring(0, appDataCoreDir.Length - 9) + "\\Desktop\\";
            // Setting this true makes pip write one log per package into that desktop folder
            // through pip's --log option. While it is false, the block below empties every flag.
            var bLogFile = false;
            var pipLog = desktopPath;

            // Each flag is appended after the package name. For example, numpy's flag becomes
            // --log C:\Users\<user>\Desktop\numpy.log.
            var numpyLogflag = "--log " + pipLog + "numpy.log";
            var pyAudioLogFlag = "--log " + pipLog + "pyaudio.log";
            var pyWin32LogFlag = "--log " + pipLog + "pywin32.log";
            var pyGameLogflag = "--log " + pipLog + "pygame.log";
            var pyWatchdogFlag = "--log " + pipLog + "watchdog.log";
            var pySoundFileLogFlag = "--log " + pipLog + "soundfile.log";
            var pySoundPlayerLogFlag = "--log " + pipLog + "soundplayer.log";

            // With the flags emptied, each pip command line ends in a trailing space, which
            // argument parsing ignores.
            if (bLogFile == false)
            {
                numpyLogflag = "";
                pyAudioLogFlag = "";
                pyWin32LogFlag = "";
                pyGameLogflag = "";
                pyWatchdogFlag = "";
                pySoundFileLogFlag = "";
                pySoundPlayerLogFlag = "";
            }



            // step 1 
            // install numpy (must be first!), and pyaudio (next) and pywin32 (later)
            System.Threading.Thread.Sleep(2000);
            // nContinue gates step 2. It is set to 1 and never changed, so the bundled wheels are
            // always offered after the by-name attempts.
            var nContinue = 1;
            ExecuteCommand2(sPipFile, " install numpy --retries 10 " + numpyLogflag); // wil not run install if numpy already installed
            System.Threading.Thread.Sleep(2000);
            // --retries 10 lets pip retry a failing network connection up to ten times. A
            // two-second pause comes before each call.
            ExecuteCommand2(sPipFile, " install pyaudio --retries 10 " + pyAudioLogFlag);
            System.Threading.Thread.Sleep(2000);
            ExecuteCommand2(sPipFile, " install pygame --retries 10 " + pyGameLogflag);
            System.Threading.Thread.Sleep(2000);
            ExecuteCommand2(sPipFile, " install pywin32 --retries 10 " + pyWin32LogFlag);
            System.Threading.Thread.Sleep(2000);
            ExecuteCommand2(sPipFile, " install watchdog --retries 10 " + pyWatchdogFlag);
            System.Threading.Thread.Sleep(2000);
            ExecuteCommand2(sPipFile, " install soundfile --retries 10 " + pySoundFileLogFlag);
            System.Threading.Thread.Sleep(2000);
            ExecuteCommand2(sPipFile, " install sound-player --retries 10 " + pySoundPlayerLogFlag);



            // step 2
            if (nContinue != 0) {
                // Step 2 installs wheel files from the setup folder's libs directory by path. The
                // quotes keep a path containing spaces as one argument. The cp312 and win_amd64
                // tags mean pip accepts a wheel only for 64-bit CPython 3.12, which matches the
                // python312 folder.
                var pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\numpy-2.3.1-cp312-cp312-win_amd64.whl\"";
                if (bLogFile)
                {
                    // Step 2 log names carry an "l" prefix, so they do not overwrite the step 1
                    // log for the same package.
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lnumpy.log");  // wil not run install if numpy already installed
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\PyAudio-0.2.14-cp312-cp312-win_amd64.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lpyaudio.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\pygame-2.6.1-cp312-cp312-win_amd64.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lpygame.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }



                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\pywin32-308-cp312-cp312-win_amd64.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lpywin32.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\watchdog-6.0.0-py3-none-win_amd64.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lwatchdog.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                // pycparser is installed before cffi, which needs it, and both before soundfile, so
                // their dependencies can be met from the bundled wheels without a download.
                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\pycparser-2.22-py3-none-any.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lpycparser.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\cffi-1.17.1-cp312-cp312-win_amd64.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lcfffi.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\soundfile-0.13.1-py2.py3-none-win_amd64.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lsoundfile.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                // python-vlc is installed only here; step 1 has no by-name install for it.
                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\python_vlc-3.0.21203-py3-none-any.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lpythonvlc.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }


                pipOperand = " install \"C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\libs\\sound_player-0.5.1-py3-none-any.whl\"";
                if (bLogFile)
                {
                    ExecuteCommand2(sPipFile, pipOperand + " --log " + pipLog + "lsoundplayer.log");
                }
                else
                {
                    ExecuteCommand2(sPipFile, pipOperand);
                }
            }


            // install the python files
            var appDataCoreDir2 = appDataCoreDir + "Local\\Programs\\Python\\python312\\";

            // install sound support file.

            CopyFilesRecursively("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\Sounds", appDataCoreDir2 + "\\Sounds");

            // These are the same twelve copies as in button1_Click, so both lists must change
            // together when a script is added.
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\codejumper.py", appDataCoreDir2 + "codejumper.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\constant.py", appDataCoreDir2 + "constant.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\midi.py", appDataCoreDir2 + "midi.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\sample.py", appDataCoreDir2 + "sample.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\sound.py", appDataCoreDir2 + "sound.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\soundgroup.py", appDataCoreDir2 + "soundgroup.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\soundplayer.py", appDataCoreDir2 + "soundplayer.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\threads.py", appDataCoreDir2 + "threads.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\customsounds.py", appDataCoreDir2 + "customsounds.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\u2p4.py", appDataCoreDir2 + "u2p4.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\numberinputdb.py", appDataCoreDir2 + "numberinputdb.py", true);
            System.IO.File.Copy("C:\\Program Files (x86)\\LANVOFEN\\cjp_install_setup\\cjpython\\sqliteu2p.py", appDataCoreDir2 + "sqliteu2p.py", true);

            // install the desktop shortcut
            CreateAppShortcutAtDir(getUsers_UsernameDesktopDir());

            // install the ralvolor desktop short cut
            CreateRalvoLorShortcut2("ralvolor3");
            // The same shortcut name is written to three places: the user's desktop, the app
            // package's LocalState folder and the Python folder. Each call overwrites any earlier
            // shortcut at its own path.
            // The LocalState folder exists only where the app package is installed; without it
            // that copy is skipped.
            try
            {
                CreateRalvoLorShortcut3("ralvolor3");
            }
            catch (Exception) { }
            // This copy goes into the Python folder, which exists once the copies above succeed.
            // It has no try, so an exception here skips every OneDrive shortcut below.
            CreateRalvoLorShortcut4("ralvolor3");

            {
                /// do another drive if OneDrive.
                try
                {
                    // The CJ Threads shortcut is also placed in the Desktop folder under each
                    // OneDrive root the environment defines. An unset or empty variable skips that
                    // root. Each root has its own try, so any exception is swallowed and the
                    // remaining roots are still tried.
                    if (System.Environment.GetEnvironmentVariable("OneDrive") != null &&
                        System.Environment.GetEnvironmentVariable("OneDrive") != "") {
                            CreateAppShortcutAtDir(System.Environment.GetEnvironmentVariable("OneDrive") + "\\Desktop\\");
                        }
                }
                catch (Exception) { }


                try
                {
                    if (System.Environment.GetEnvironmentVariable("OneDriveConsumer") != null &&
                        System.Environment.GetEnvironmentVariable("OneDriveConsumer") != "")
                    {
                        CreateAppShortcutAtDir(System.Environment.GetEnvironmentVariable("OneDriveConsumer") + "\\Desktop\\");
                    }
                }
                catch (Exception) { }

                try
                {
                    if (System.Environment.GetEnvironmentVariable("OneDriveCommercial") != null &&
                        System.Environment.GetEnvironmentVariable("OneDriveCommercial") != "")
                    {
                        CreateAppShortcutAtDir(System.Environment.GetEnvironmentVariable("OneDriveCommercial") + "\\Desktop\\");
                    }
                }
                catch (Exception) { }


                // ralvolor shortcut.

                try
                {
                    // The CodeJumper.lnk shortcut is written to the same three roots. If two
                    // variables name the same folder, the later write overwrites the earlier
                    // shortcut.
                    if (System.Environment.GetEnvironmentVariable("OneDrive") != null &&
                        System.Environment.GetEnvironmentVariable("OneDrive") != "")
                    {
                        CreateRalvoLorShortcutatDir(System.Environment.GetEnvironmentVariable("OneDrive") + "\\Desktop\\");
                    }
                }
                catch (Exception) { }


                try
                {
                    if (System.Environment.GetEnvironmentVariable("OneDriveConsumer") != null &&
                        System.Environment.GetEnvironmentVariable("OneDriveConsumer") != "")
                    {
                        CreateRalvoLorShortcutatDir(System.Environment.GetEnvironmentVariable("OneDriveConsumer") + "\\Desktop\\");
                    }
                }
                catch (Exception) { }

                try
                {
                    if (System.Environment.GetEnvironmentVariable("OneDriveCommercial") != null &&
                        System.Environment.GetEnvironmentVariable("OneDriveCommercial") != "")
                    {
                        CreateRalvoLorShortcutatDir(System.Environment.GetEnvironmentVariable("OneDriveCommercial") + "\\Desktop\\");
                    }
                }
                catch (Exception) { }

            }
        }
        /// <summary>
        /// Directories are created first, the target folder itself included, so that every file
        /// copy below has an existing target folder. Paths are mapped by plain string replacement
        /// of sourcePath, so every occurrence of that text in a path is replaced, not only the prefix.
        /// </summary>
        private static void CopyFilesRecursively(string sourcePath, string targetPath) {

            Directory.CreateDirectory(targetPath);
            foreach (string dirPath in Directory.GetDirectories(sourcePath, "*",
                SearchOption.AllDirectories)) {
                // Example: the subfolder ...\Sounds\a under sourcePath maps to <targetPath>\a.
                Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));
            }

            //Copy all the files & Replaces any files with the same name
            foreach (string newPath in Directory.GetFiles(sourcePath, "*.*",
                SearchOption.AllDirectories)) {
                // An empty source folder still leaves targetPath created. A missing source folder
                // makes GetDirectories throw after targetPath has already been created.
                File.Copy(newPath, newPath.Replace(sourcePath, targetPath), true);
            }
        }

        /// <summary>
        /// Because /K keeps cmd.exe running after Command finishes, WaitForExit returns only once
        /// that shell is closed.
        /// </summary>
        public void ExecuteCommand(string Command) {
            Process proc = Process.Start(new ProcessStartInfo {
                FileName = "cmd.exe",
                Arguments = "/K " + Command,
                CreateNoWindow = true,
                UseShellExecute = true,
            });
            proc.WaitForExit();
            proc.Close();

        }

        /// <summary>
        /// Starts Command directly without a shell, with arguments passed unchanged.
        /// UseShellExecute must be false for standard output to be redirected.
        /// </summary>
        public void ExecuteCommand2(string Command, String arguments) {
            Process proc = new Process {
                StartInfo = new ProcessStartInfo() {
                    FileName = Command,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
            proc.Start();
            // Output is read to the end before waiting, so a child that fills the pipe buffer
            // cannot block while this thread waits. The text itself is discarded.
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            // Close releases the Process object; the child's exit code is never read.
            proc.Close();

        }

        string getUsers_username_AppDataDir() {
            // windows  user Appdata/Roaming  ( C:\Users\<user>\AppData )
            var appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Example: C:\Users\<user>\AppData\Roaming becomes C:\Users\<user>\AppData\. Every
            // Local\... path in the shortcut methods is appended to this result.
            return appDataDir.Substring(0, appDataDir.Length - 7);

        }
        /// <summary>
        /// The result ends in a backslash, so a file name can be appended directly.
        /// </summary>
        string getUsersRalvoLorLocalStateDir() {
            // windows  user home Appdata/Local/Packages/10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w   
            return this.getUsers_username_AppDataDir()
                + "Local\\Packages\\10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w\\LocalState\\";

        }

        string getUsers_UsernameDir() {
            var appDataDir = this.getUsers_username_AppDataDir();
            // Example: C:\Users\<user>\AppData\ minus "AppData\" (eight characters) gives
            // C:\Users\<user>\, the profile folder with its trailing backslash.
            return appDataDir.Substring(0, appDataDir.Length - 8);
        }

        string getUsers_UsernameDesktopDir() {
            // Returns the Desktop folder the shell reports for the current user, plus a backslash
            // so callers can append a file name.
            return Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
        }

        string _old_getUsers_UsernameDesktopDir() {
            var appDataCoreDir = this.getUsers_UsernameDir();
            // Builds <profile>\Desktop\ from the profile path, whatever folder the shell's Desktop
            // points at.
            return appDataCoreDir + "Desktop\\";
        }

        /// <summary>
        /// Writes CodeJumper.lnk on the desktop with the package name string itself as target, the
        /// Python folder as working directory and python.exe as icon.
        /// </summary>
        void CreateRalvoLorShortcut(string shortcutName) {

            var app = @"10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w";

            WshShell shell = new WshShell();

            var appDataCoreDir = this.getUsers_username_AppDataDir();

            var shortcutAddress = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\CodeJumper.lnk";  // path and name



            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);
            shortcut.Arguments = "";
            shortcut.TargetPath = app;

            // WindowStyle 1 opens a normal window.
            shortcut.WindowStyle = 1;
            shortcut.Description = "CodeJumper";
            shortcut.WorkingDirectory = appDataCoreDir + @"Local\Programs\Python\Python312";
            shortcut.IconLocation = appDataCoreDir + @"Local\Programs\Python\Python312\python.exe";

            shortcut.Save();


        }

        /// <summary>
        /// sDir must end with a separator because the file name is appended directly. The shortcut
        /// starts explorer.exe with shell:AppsFolder\&lt;app id&gt;, which opens the packaged app
        /// by its application ID.
        /// </summary>
        void CreateRalvoLorShortcutatDir(string sDir) {

            var appId = @"10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App";

            var ShortcutName = @"CodeJumper.lnk";

            var shortcutAddress = sDir + ShortcutName;  // path and name

            WshShell shell = new WshShell();


            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);


            // The icon path is a folder under ProgramFiles\WindowsApps named after the app ID.
            var iconLocation = Path.Combine(Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                  "WindowsApps"), "10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App");

            shortcut.IconLocation = iconLocation;
            shortcut.Arguments = "shell:AppsFolder\\" + appId;
            // windir supplies the Windows folder. If it were unset, GetEnvironmentVariable would
            // return null and Path.Combine would throw.
            shortcut.TargetPath = Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe");

            shortcut.Save();



        }


        /// <summary>
        /// Builds the same explorer.exe shortcut for the shell Desktop folder, but with cj.ico from
        /// the setup folder under ProgramFiles as its icon.
        /// </summary>
        void CreateRalvoLorShortcut2(string shortcutName) {

            var appId = @"10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App";

            var ShortcutName = @"CodeJumper.lnk";

            var shortcutAddress = this.getUsers_UsernameDesktopDir() + ShortcutName;

            WshShell shell = new WshShell();


            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);


            var iconLocation = Path.Combine( Path.Combine( Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                  "LANVOFEN"), "cjp_install_setup"), "cj.ico");

            shortcut.IconLocation = iconLocation;
            shortcut.Arguments = "shell:AppsFolder\\" + appId;
            shortcut.TargetPath = Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe");

            shortcut.Save();



        }


        void CreateRalvoLorShortcut3(string shortcutName) {

            var appId = @"10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App";

            var ShortcutName = @"CodeJumper.lnk";

            // The LocalState path already ends in a backslash. Save fails when that folder is
            // absent, which is why Run wraps this call.
            var shortcutAddress = this.getUsersRalvoLorLocalStateDir() + ShortcutName;

            WshShell shell = new WshShell();


            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);



            var iconLocation = Path.Combine(Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                  "WindowsApps"), "10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App");

            shortcut.IconLocation = iconLocation;
            shortcut.Arguments = "shell:AppsFolder\\" + appId;
            shortcut.TargetPath = Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe");

            shortcut.Save();



        }


        /// <summary>
        /// Writes the same explorer.exe shortcut into the Python folder. "Python312" here and
        /// "python312" elsewhere name the same folder because Windows paths ignore case.
        /// </summary>
        void CreateRalvoLorShortcut4(string shortcutName) {

            var appId = @"10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App";

            var appDataCoreDir = this.getUsers_username_AppDataDir();
            var shortcutAddress = appDataCoreDir +
               @"Local\Programs\Python\Python312\CodeJumper.lnk";

            WshShell shell = new WshShell();


            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);

            // c:\Program Files\WindowsApps\10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w

            var iconLocation = Path.Combine(Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                  "WindowsApps"), "10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w!App");


            shortcut.IconLocation = iconLocation;
            shortcut.Arguments = "shell:AppsFolder\\" + appId;
            shortcut.TargetPath = Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe");

            shortcut.Save();



        }



        /// <summary>
        /// Writes RalvoLor3.lnk on the desktop for a different package ID than the other shortcut
        /// methods, launched the same way through explorer.exe.
        /// </summary>
        void CreateRalvoLorShortcut5(string shortcutName) {
            WshShell shell = new WshShell();
            string shortcutAddress = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\RalvoLor3.lnk";  // path and name

            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);

            // c:\Program Files\WindowsApps\10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w

            var iconLocation = Path.Combine(Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                  "WindowsApps"), "10646LZCalveLix.APHCJPrototype_jtjrq0fxgk1pe!App");


            shortcut.IconLocation = iconLocation;
            shortcut.Arguments = "shell:AppsFolder\\10646LZCalveLix.APHCJPrototype_jtjrq0fxgk1pe!App";
            shortcut.TargetPath = Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe");


            shortcut.Save();



        }


        /// <summary>
        /// sDir must end with a separator. The CJ Threads shortcut runs the per-user python.exe on
        /// u2p4.py from the Python folder, with that folder as its working directory.
        /// </summary>
        void CreateAppShortcutAtDir(string sDir) {

            var ShortcutName = @"CJ Threads.lnk";

            var appDataCoreDir = getUsers_username_AppDataDir();

            var shortcutAddress = sDir + ShortcutName;



            WshShell shell = new WshShell();


            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);
            // The quotes keep a script path containing spaces, for example from the user name, as
            // one argument to python.exe.
            shortcut.Arguments = "\"" + appDataCoreDir +
                @"Local\Programs\Python\Python312\u2p4.py"
                + "\"";
            shortcut.TargetPath = appDataCoreDir +
                @"Local\Programs\Python\Python312\python.exe";
            shortcut.WindowStyle = 1;  // start a normal window
            shortcut.Description = "CJ Threads";
            shortcut.WorkingDirectory = appDataCoreDir +
                 @"Local\Programs\Python\Python312";
            shortcut.IconLocation = appDataCoreDir +
                 @"Local\Programs\Python\Python312\python.exe";
            shortcut.Save();


        }


        /// <summary>
        /// Writes ralvolor_python.lnk in the shell Desktop folder. Its target, argument, working
        /// directory and icon match CreateAppShortcutAtDir; only the file name and description
        /// differ.
        /// </summary>
        void CreateAppShortcut(string shortcutName) {

            var DesktopDir = getUsers_UsernameDesktopDir();
            var ShortcutName = @"ralvolor_python.lnk";

            var shortcutAddress = DesktopDir + ShortcutName;  // need full path to Desktop

            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)
                 (new WshShell()).CreateShortcut(shortcutAddress);


            var appDataCoreDir = this.getUsers_username_AppDataDir();
            shortcut.Arguments = "\"" + appDataCoreDir +
                @"Local\Programs\Python\Python312\u2p4.py"
                + "\"";
            shortcut.TargetPath = appDataCoreDir +
                @"Local\Programs\Python\Python312\python.exe";
            shortcut.WindowStyle = 1;  // start a normal window
            shortcut.Description = "u2p4_1";
            shortcut.WorkingDirectory = appDataCoreDir +
                 @"Local\Programs\Python\Python312";
            shortcut.IconLocation = appDataCoreDir +
                 @"Local\Programs\Python\Python312\python.exe";
            shortcut.Save();


        }
        void old_CreateAppShortcut(string shortcutName) {
            WshShell shell = new WshShell();
            string shortcutAddress = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\ralvolor_python.lnk";  // path and name

            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell
                 .CreateShortcut(shortcutAddress);
            // In a verbatim string a doubled quote is one quote character, so Arguments becomes
            // the script path wrapped in quotes.
            shortcut.Arguments = @""""+
                @"C:\data2022\codejumper\codejumperapp3\CodeJumperApp\UWP\u2pec_install\u2p4.py"""
                + "";
            // The interpreter, working directory and icon paths here are fixed absolute paths
            // rather than derived from the profile.
            shortcut.TargetPath = @"C:\Users\dorrifen\AppData\Local\Programs\Python\Python38\python.exe";
            shortcut.WindowStyle = 1;
            shortcut.Description = "u2p4_1";
            shortcut.WorkingDirectory = @"C:\data2022\codejumper\codejumperapp3\CodeJumperApp\UWP\u2pec_install";
            shortcut.IconLocation = @"C:\Users\dorrifen\AppData\Local\Programs\Python\Python38\python.exe";
            shortcut.Save();
        }
    }
}
