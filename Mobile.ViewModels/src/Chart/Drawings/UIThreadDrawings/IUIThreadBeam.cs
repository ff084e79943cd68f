/*
 * A marker interface for UI-thread beams that adds nothing to IUIThreadBeamBase.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadBeam : IUIThreadBeamBase
    {
    }
}
