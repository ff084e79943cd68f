/*
 * The size of a spread-betting trade, given as a single stake rather than as a volume with units.
 */
namespace Mobile.Domain.Blotter.Events
{
    public sealed class SpreadBettingBlotterSize : IBlotterSize
    {
        public SpreadBettingBlotterSize(decimal stake)
        {
            Stake = stake;
        }

        public decimal Stake { get; }
    }
}
