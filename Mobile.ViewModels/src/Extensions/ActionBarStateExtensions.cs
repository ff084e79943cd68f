/*
 * Tests a flags enum: true when the state shares any bit with flag, so a zero flag always gives
 * false.
 */
namespace Mobile.ViewModels.Extensions
{
    using Mobile.ViewModels.Controls.ActionBar;

    public static class ActionBarStateExtensions
    {
        public static bool HasBitFlag(this ActionBarState actionBarState, ActionBarState flag)
        {
            return (actionBarState & flag) != 0;
        }
    }
}
