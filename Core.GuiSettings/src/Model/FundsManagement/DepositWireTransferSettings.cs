/*
 * Settings for wire-transfer deposits: only the address of the page to open.
 */
namespace Core.GuiSettings.Model.FundsManagement
{
    public class DepositWireTransferSettings
    {
        public string OpenWebPageUrl { get; set; }
    }
}
