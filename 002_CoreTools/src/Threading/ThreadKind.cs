namespace Core.Tools.Threading
{
    public enum ThreadKind
    {
        /// <summary>
        /// Main is the default value of this type.
        /// </summary>
        Main,
        UI,
        NotImportant
    }
}
