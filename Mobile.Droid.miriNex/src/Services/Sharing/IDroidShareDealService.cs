/*
 * Contract for sharing a deal, given an Android Context and the deal details closing card's view
 * model; callers await it.
 */
using System.Threading.Tasks;
using Android.Content;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

namespace Mobile.Droid.miriNex.Services.Sharing
{
    public interface IDroidShareDealService
    {
        Task ShareDeal(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel);
    }
}
