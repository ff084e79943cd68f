/*
 * Groups the funds settings for demo deposits and withdrawals, wire-transfer deposits and
 * withdrawal requests; each sub-object is null until it is set.
 */
namespace Core.GuiSettings.Model.FundsManagement
{
    public class FundsManagementSettingsSection : ISettingsSection
    {
        public DemoDepositWithdrawalSettings DemoDepositWithdrawal { get; set; }
        public DepositWireTransferSettings DepositWireTransfer { get; set; }
        public RequestWithdrawalSettings RequestWithdrawal { get; set; }
    }
}
