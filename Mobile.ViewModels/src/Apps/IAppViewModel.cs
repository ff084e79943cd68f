namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// Marks the root screen of an app (trade, copy, blotter, invite, ...).
    /// </summary>
    public interface IAppViewModel
    {
    }
}
