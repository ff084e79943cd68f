/*
 * A settable flag for whether a drawing shows prices.
 */
namespace Mobile.Domain.Drawings
{
    public interface IShowPrices
    {
        bool ShowPrices { get; set; }
    }
}
