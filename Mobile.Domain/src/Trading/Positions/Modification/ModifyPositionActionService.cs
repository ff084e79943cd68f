/*
 * Holds a fixed list of modification actions and returns the first one whose IsMatch accepts the
 * request.
 */
using System.Linq;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Picks the one action whose IsMatch accepts the desired size and side.
    /// </summary>
    public class ModifyPositionActionService : IModifyPositionActionService
    {
        private readonly IModifyAction[] _modifyActions;

        public ModifyPositionActionService(IModifyPositionCommandFactory commandFactory)
        {
            // Order matters because the first match wins. Close comes first, so a zero size closes
            // the position before any other action is tried.
            _modifyActions = new IModifyAction[]
            {
                new CloseModifyAction(commandFactory),
                new NoneModifyAction(),
                new PartialCloseModifyAction(commandFactory),
                new IncreaseSizeModifyAction(commandFactory),
                new ReverseDirectionModifyAction(commandFactory)
            };
        }

        public IModifyAction GetModifyAction(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // First throws InvalidOperationException when no action matches.
            return _modifyActions.First(action => action.IsMatch(position, desiredSize, tradeSide));
        }
    }
}
