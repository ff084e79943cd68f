/*
 * Four anchor kinds, valued 0 to 3; IDotShape exposes one as a nullable value.
 */
namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public enum AnchorKind
    {
        OnlyVertical,
        OnlyHorizontal,
        OnlyVerticalOnlyText,
        OnlyHorizontalOnlyText,
    }
}
