/*
 * Renders a closing-deal card into a 1080x1080 bitmap and hands it to the image sharing service.
 * ShareDeal builds an off-screen SharedDealView, fills it from the view model, forces it to that
 * exact size and draws it to a bitmap. It then dispatches the share onto the main thread.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing;

namespace Mobile.Droid.miriNex.Services.Sharing;

public class DroidShareDealService : IDroidShareDealService
{
    private const int ImageWidth = 1080;
    private const int ImageHeight = 1080;
    
    private readonly IDroidImageSharingService _droidImageSharingService;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    
    public DroidShareDealService(IMainThreadDispatcher mainThreadDispatcher, IDroidImageSharingService droidImageSharingService)
    {
        _mainThreadDispatcher = mainThreadDispatcher;
        _droidImageSharingService = droidImageSharingService;
    }

    public async Task ShareDeal(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel)
    {
        var bitmap = CreateAndLayoutView(context, dealDetailsViewModel).DrawOnCanvas();
        
        await ShareImage(bitmap);
    }

    private static SharedDealView CreateAndLayoutView(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel)
    {
        var sharedDealView = new SharedDealView(context);
        sharedDealView.FillViewWithValues(dealDetailsViewModel);

        // Exactly specs force the view to 1080x1080 whatever it would prefer. Layout then places
        // it at the origin with the same bounds, since no parent ever lays out an off-screen view.
        var widthSpec = View.MeasureSpec.MakeMeasureSpec(ImageWidth, MeasureSpecMode.Exactly);
        var heightSpec = View.MeasureSpec.MakeMeasureSpec(ImageHeight, MeasureSpecMode.Exactly);
        
        sharedDealView.Measure(widthSpec, heightSpec);
        sharedDealView.Layout(0, 0, ImageWidth, ImageHeight);
        
        // Runs after layout so the text adjustment sees the final bounds.
        sharedDealView.AdjustTextSizes();
        
        return sharedDealView;
    }

    private async Task ShareImage(Bitmap bitmap)
    {
        if (bitmap == null)
        {
            return;
        }
        
        // Runs at background priority with no cancellation token; a null bitmap returns earlier
        // without sharing.
        await _mainThreadDispatcher.ExecuteAsync(async () =>
        {
            await _droidImageSharingService.ShareImage(bitmap);
        }, DispatcherPriority.Background, PublicCancellationToken.None);
    }
}
