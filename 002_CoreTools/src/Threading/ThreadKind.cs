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
        UIThread = UI,
        UiThread = UI,
        Ui = UI,
        Gui = UI,
        Any = NotImportant,
        CalledThread = NotImportant,
        Current = NotImportant,
        Unknown = NotImportant,
        Global = NotImportant,
        Worker = NotImportant,
        Background = NotImportant
    }
}
