/*
 * Member-less class implementing IDynamicLeverageTranslator, named in full from the Symbol
 * namespace.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class DynamicLeverageTranslator : Mobile.Infrastructure.Server.Symbol.IDynamicLeverageTranslator
    {
    }
}
