/*
 * Plain data holding a trader id, a symbol id, and arrays of volumes and stakes.
 */
namespace Mobile.Infrastructure.Margin;

public struct ExpectedMarginRequest
{
    public long TraderId { get; set; }
    public long SymbolId { get; set; }
    public decimal[] Volumes { get; set; }
    public decimal[] Stakes { get; set; }
}
