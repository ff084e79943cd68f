using Mobile.Domain.Trading;

namespace Mobile.Infrastructure.Server.Trading.Delete
{
    /// <summary>
    /// The registered <see cref="IClosePositionCommandFactory"/>; the contract has no members
    /// (close commands are made by IModifyPositionCommandFactory).
    /// </summary>
    public sealed class ClosePositionCommandFactory : IClosePositionCommandFactory
    {
    }
}
