/*
 * Feature names kept as string constants, each equal to its own identifier. Because they are
 * const, their values are compiled into callers, so changing a value requires those callers to be
 * rebuilt.
 */
namespace Mobile.Domain.Features
{
    public static class Features
    {
        public const string Blotter = "Blotter";
        public const string Copy = "Copy";
        public const string TestTools = "TestTools";
        public const string Chart = "Chart";
        public const string Settings = "Settings";
        public const string ModifyPosition = "ModifyPosition";
        public const string FundsManagement = "FundsManagement";
        public const string ProfileManagement = "ProfileManagement";
    }
}
