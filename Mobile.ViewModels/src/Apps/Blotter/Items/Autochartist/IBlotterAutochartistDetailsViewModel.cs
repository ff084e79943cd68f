/*
 * Adds no members; it tags the shared details contract for the feed's details pages.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    public interface IBlotterAutochartistDetailsViewModel : IAutochartistDetailsViewModel
    {
    }
}
