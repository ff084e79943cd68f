namespace Core.GuiSettings
{
    /// <summary>
    /// Document keys of the sections whose C# property names differ from the stored name.
    /// </summary>
    internal static class SectionNames
    {
        internal const string Partners = "Partners";
        internal const string LiveDepositCurrencies = "LiveDepositCurrencies";
        internal const string DemoDepositCurrencies = "DemoDepositCurrencies";
    }
}
