/*
 * A marker interface that sets UI-thread arrow lines apart from other beam drawings.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadArrowLine : IUIThreadBeamBase
    {
    }
}
