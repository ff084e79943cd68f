/*
 * The three tabs of the follower details screen.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details
{
    public enum FollowerDetailsTabKind
    {
        Performance,
        Positions,
        History
    }
}
