namespace cjp_install
{
    /// <summary>
    /// Program is the entry point. The whole install runs inside the Form1 constructor.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // Form1's constructor ends the process with Environment.Exit before it returns, so the
            // message loop is never entered and the form is never shown.
            Application.Run(new Form1());
        }
    }
}
