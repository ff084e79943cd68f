namespace Mobile.Infrastructure.Server.Translation
{
    public interface ITraderRankTranslator
    {
    }
}
