namespace cjp_install
{
    /// <summary>
    /// The SDK generates this class for .NET 6 and later only; for net48 it is written here,
    /// doing what the generated one does with default settings.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
