namespace Mobile.Infrastructure.Server.Translators
{
    public class TransactionTranslator : ITransactionTranslator
    {
    }
}
