namespace Olympics_Medal_Standings {
    /// <summary>
    /// Must run before the first form is created, because the text rendering default can't be
    /// changed once a window exists.
    /// </summary>
    internal static class ApplicationConfiguration {
        /// <summary>
        ///  Initializes the application configuration.
        /// </summary>
        public static void Initialize() {
            // Enable visual styles (modern look)
            Application.EnableVisualStyles();

            // Set compatible text rendering
            Application.SetCompatibleTextRenderingDefault(false);

            // Set default high DPI mode
#if NET
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
