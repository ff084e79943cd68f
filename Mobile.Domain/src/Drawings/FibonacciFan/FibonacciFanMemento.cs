/*
 * Saved state of a two-point fan drawing with separate price and time levels; ShowPrices has no
 * initializer, so it starts false.
 */
using System;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.FibonacciFan
{
    public class FibonacciFanMemento : DrawingMementoWithOpacity
    {
        public PointMemento StartPoint { get; set; } = new();

        public PointMemento EndPoint { get; set; } = new();

        /// <summary>
        /// Empty arrays rather than null, so a new memento can be enumerated without checks.
        /// </summary>
        public DrawingLevelMemento[] PriceLevels { get; set; } = Array.Empty<DrawingLevelMemento>();
        
        public DrawingLevelMemento[] TimeLevels { get; set; } = Array.Empty<DrawingLevelMemento>();

        public bool ShowPrices { get; set; }
    }
}
