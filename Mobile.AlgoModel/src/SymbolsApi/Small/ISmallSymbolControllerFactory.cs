/*
 * Creates subscription and info controllers bound to a given small symbol storage.
 */
namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISmallSymbolControllerFactory
    {
        ISmallSymbolSubscriptionController CreateSubscriptionController(ISmallSymbolStorage storage);

        ISmallSymbolInfoController CreateInfoController(ISmallSymbolStorage storage);
    }
}
