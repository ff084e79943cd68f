using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Modify
{
    public interface IModifyPositionCommand : ITradeCommand
    {
        /// <summary>True when the command sets a stop loss other than the position's current one.</summary>
        bool IsStopLossChanged { get; }

        bool IsTakeProfitChanged { get; }
    }
}
