/*
 * Carries the updated position as event data for diagnostics.
 */
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Diagnostics
{
    public class PositionUpdatedArgs
    {
        public PositionUpdatedArgs(IPosition position)
        {
            Position = position;
        }

        public IPosition Position { get; }
    }
}
