/*
 * Gives the tutorial's minimum free margin for a given deposit currency.
 */
namespace Mobile.Domain.Tutorial
{
    public interface IMinimumFreeMarginForTutorialService
    {
        decimal Get(string depositCurrency);
    }
}
