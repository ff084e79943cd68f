namespace Mobile.Infrastructure.Server.Translation
{
    public class TraderRankTranslator : ITraderRankTranslator
    {
    }
}
