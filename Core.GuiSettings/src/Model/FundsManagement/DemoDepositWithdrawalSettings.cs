/*
 * Demo funds options: whether deposits and withdrawals are allowed in the application, whether a
 * web page opens instead, and both page addresses.
 */
namespace Core.GuiSettings.Model.FundsManagement
{
    public class DemoDepositWithdrawalSettings
    {
        public bool AllowDemoDepositWithdrawalFromApplication { get; set; }
        public bool OpenWebPage { get; set; }
        public string DepositUrl { get; set; }
        public string WithdrawalUrl { get; set; }
    }
}
