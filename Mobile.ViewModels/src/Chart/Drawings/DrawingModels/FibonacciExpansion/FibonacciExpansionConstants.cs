/*
 * Holds WidthRation as the const 3; const values are copied into callers when they compile.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion {

    public static class FibonacciExpansionConstants {
        public const int WidthRation = 3;
    }
}
