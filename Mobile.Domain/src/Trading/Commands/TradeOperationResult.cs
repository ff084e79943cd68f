/*
 * Operation outcomes; Success and Ok are aliases of OK, so only OK and Error are distinct values.
 */
namespace Mobile.Domain.Trading.Commands
{
    public enum TradeOperationResult
    {
        OK,
        Success = OK,
        Ok = OK,
        Error
    }
}
