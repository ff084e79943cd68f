namespace Core.Tools.Chart
{
    // http://msdn.microsoft.com/ru-ru/library/system.windows.controls.gridunittype(v=vs.95).aspx
    public enum UnitType
    {
        /// <summary>
        /// Auto is the default value of this type.
        /// </summary>
        Auto, // Sized to fit the content
        Pixel,
        Star // Sized proportionally based on the available space for the *
    }
}
