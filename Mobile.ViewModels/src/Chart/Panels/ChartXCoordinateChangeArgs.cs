/*
 * Immutable pair of a chart X coordinate and the coercion mode to apply with it, both fixed by the
 * constructor.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    public readonly struct ChartXCoordinateChangeArgs
    {
        public ChartXCoordinateChangeArgs(ChartXCoordinate xCoordinate, CoercionMode coercionMode)
        {
            XCoordinate = xCoordinate;
            CoercionMode = coercionMode;
        }
        
        public ChartXCoordinate XCoordinate { get; }
        public CoercionMode CoercionMode { get; }
    }
}
