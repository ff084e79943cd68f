namespace Core.Tools.Threading
{
    public enum ThreadKind
    {
        /// <summary>
        /// Main is the default value of this type.
        /// </summary>
        Main,
        UI,
        NotImportant,

        MainThread = Main,
        TradingThread = Main,
        ViewModelOrHigher = Main,
        Client = Main,
        // The repository collections made with it (their default) live on the main thread, with the view models.
        Gui = Main,
        UIThread = UI,
        UiThread = UI,
        Ui = UI,
        Any = NotImportant,
        CalledThread = NotImportant,
        Current = NotImportant,
        Unknown = NotImportant,
        Global = NotImportant,
        Worker = NotImportant,
        Background = NotImportant
    }
}
