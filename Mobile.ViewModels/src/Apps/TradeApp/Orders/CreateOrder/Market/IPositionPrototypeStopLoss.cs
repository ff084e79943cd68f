/*
 * Protection members for a stop loss: the take profit members plus IsGuaranteed. ProtectionPrice
 * reads as decimal? while ModifyProtection and Scroll take double?.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface IPositionPrototypeStopLoss : IPositionProtection
    {
        string Title { get; }
        ProtectionType ProtectionType { get; }
        decimal? ProtectionPrice { get; }
        void RemoveProtection();
        Domain.Promises.IPromise<Domain.Promises.PromiseResult> ModifyProtection(double? newProtectionPrice);
        void Scroll(double? price);
        bool IsGuaranteed { get; }
    }
}
