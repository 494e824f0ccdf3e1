namespace WorkSurePlugInBase
{
    /// <summary>
    /// A view of the console; the console shows one at a time, chosen by its NavBarName().
    /// </summary>
    public interface IWorkSureView
    {
        string NavBarName();
        void SetParent(IWorkSureConsole console);
        void LoadSettings();
        void SaveSettings();
        void HandleGreyItems();
        void SettingsUpdated();

        /// <summary>
        /// What the view is doing in the background, shown in the console's status line; "" for
        /// nothing.
        /// </summary>
        string BackgroundTaskStatus();

        void Shutdown();
    }

    /// <summary>
    /// The console that holds the views.
    /// </summary>
    public interface IWorkSureConsole
    {
        /// <summary>
        /// Shows the view of that name; for "Interactive" a non-empty param is the SQL it runs.
        /// </summary>
        void SwitchView(string viewName, string param);
    }
}
