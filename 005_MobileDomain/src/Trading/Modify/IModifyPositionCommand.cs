using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Modify
{
    public interface IModifyPositionCommand : ITradeCommand
    {
    }
}
