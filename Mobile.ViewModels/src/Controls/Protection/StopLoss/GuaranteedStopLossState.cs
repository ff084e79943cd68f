/*
 * The three guaranteed stop-loss states that a state value source reports.
 */
namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public enum GuaranteedStopLossState
    {
        None,
        Disabled,
        FullAccess
    }
}
