/*
 * Carries the symbol whose drawings to list and an optional drawing to expand.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Chart.Drawings
{
    public class DrawingCollectionViewModelParameter
    {
        [PublicAPI]
        public string SymbolName { get; init; }

        public string DrawingId { get; init; }
    }
}
