namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// Empty class that only implements the interface of the same name.
    /// </summary>
    public class BlotterAutochartistDetailsToolbarItemsProvider : IBlotterAutochartistDetailsToolbarItemsProvider
    {
    }
}
