/*
 * Sets a drawing's default shape when that is needed.
 */
namespace Mobile.Domain.Drawings
{
    public interface IShapePresentedInSheetPanelService
    {
        void SetDefaultShapeIfNeeded(IMainThreadDrawing mainThreadDrawing);
    }
}
