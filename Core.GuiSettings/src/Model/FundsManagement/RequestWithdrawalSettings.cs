/*
 * Settings for withdrawal requests, holding only a page address.
 */
namespace Core.GuiSettings.Model.FundsManagement
{
    public class RequestWithdrawalSettings
    {
        public string Url { get; set; }
    }
}
