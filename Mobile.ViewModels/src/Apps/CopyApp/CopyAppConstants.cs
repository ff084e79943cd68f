/*
 * Compile-time constants for the copy app: an upper limit on copy operations, plus help contact
 * strings.
 */
namespace Mobile.ViewModels.Apps.CopyApp
{
    public static class CopyAppConstants
    {
        public const int MaximumAllowedAmountOfCopyOperations = 21_474_836;
        public const string HelpUrl = "https://help.vendor.example/menu/copy";
        public const string HelpEmail = "copy@vendor.example";
    }
}
