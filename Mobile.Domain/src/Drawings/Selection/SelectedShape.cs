/*
 * Models the user's current selection on a chart as a family of sealed records, one per kind of
 * drawing. Each record wraps that drawing's handle value, so matching on the record type picks the
 * drawing and its Value picks the handle.
 */
namespace Mobile.Domain.Drawings.Selection
{
    /// <summary>
    /// The part of a drawing the user has selected: nothing, or a handle of a given kind of drawing.
    /// Selections with the same kind and handle are equal.
    /// </summary>
    public abstract record SelectedShape
    {
        /// <summary>
        /// A shared instance for no selection. Nothing has no members, so any other Nothing
        /// instance compares equal to it too.
        /// </summary>
        public static readonly Nothing Nothing = new Nothing();
    }

    public sealed record Nothing : SelectedShape;

    public sealed record SelectedBeam(BeamSelectedShape Value) : SelectedShape;

    public sealed record SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape Value) : SelectedShape;

    /// <summary>
    /// Reuses the beam handle type. Record equality also compares the runtime type, so this never
    /// equals a SelectedBeam with the same handle.
    /// </summary>
    public sealed record SelectedFibonacciRetracement(BeamSelectedShape Value) : SelectedShape;

    public sealed record SelectedFibonacciExpansion(FibonacciExpansionSelectedShape Value) : SelectedShape;

    public sealed record SelectedFibonacciArc(BeamSelectedShape Value) : SelectedShape;

    public sealed record SelectedFibonacciTimezones(BeamSelectedShape Value) : SelectedShape;

    public sealed record SelectedFibonacciFan(BeamSelectedShape Value) : SelectedShape;

    /// <summary>
    /// Carries no handle value, so every instance equals every other instance of the same type.
    /// </summary>
    public sealed record SelectedHorizontalLine : SelectedShape;

    public sealed record SelectedVerticalLine : SelectedShape;

    public sealed record SelectedText(RectangleSelectedShape Value) : SelectedShape;

    public sealed record SelectedRectangle(RectangleSelectedShape Value) : SelectedShape;

    public sealed record SelectedEllipse(RectangleSelectedShape Value) : SelectedShape;

    public sealed record SelectedTriangle(TriangleSelectedShape Value) : SelectedShape;

    public sealed record SelectedPitchfork(PitchforkSelectedShape Value) : SelectedShape;
}
