/*
 * Holds the minimum, maximum and step of a size, fixed at construction exactly as passed.
 */
namespace Mobile.Domain.Symbols
{
    public class SizeConstraints : ISizeConstraints
    {
        public SizeConstraints(decimal min, decimal max, decimal step)
        {
            Min = min;
            Max = max;
            Step = step;
        }

        public decimal Min { get; }

        public decimal Max { get; }

        public decimal Step { get; }
    }
}
