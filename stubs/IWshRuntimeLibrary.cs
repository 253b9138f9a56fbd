// Stand-in for the Windows Script Host Object Model (COM library IWshRuntimeLibrary), which
// Form1 uses to make shortcuts. There is no COM here: a shortcut is saved as plain text, one
// "Name=value" line for each property.
namespace IWshRuntimeLibrary {
    public interface IWshShortcut {
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        int WindowStyle { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell {
        public object CreateShortcut(string PathLink) {
            return new WshShortcut(PathLink);
        }

        private class WshShortcut : IWshShortcut {
            private readonly string fullName;

            public WshShortcut(string PathLink) {
                fullName = PathLink;
            }

            public string Arguments { get; set; } = "";
            public string Description { get; set; } = "";
            public string IconLocation { get; set; } = "";
            public string TargetPath { get; set; } = "";
            public int WindowStyle { get; set; } = 1;
            public string WorkingDirectory { get; set; } = "";

            // Throws as File.WriteAllText does when the folder does not exist.
            public void Save() {
                System.IO.File.WriteAllText(fullName,
                    "Arguments=" + Arguments + "\n" +
                    "Description=" + Description + "\n" +
                    "IconLocation=" + IconLocation + "\n" +
                    "TargetPath=" + TargetPath + "\n" +
                    "WindowStyle=" + WindowStyle + "\n" +
                    "WorkingDirectory=" + WorkingDirectory + "\n");
            }
        }
    }
}
