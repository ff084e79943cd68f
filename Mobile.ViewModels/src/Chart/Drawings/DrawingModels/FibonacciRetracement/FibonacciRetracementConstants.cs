/*
 * Const WidthRation of 3, the same value as the Fibonacci expansion constant with the same name.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement {

    public static class FibonacciRetracementConstants {
        public const int WidthRation = 3;
    }
}
