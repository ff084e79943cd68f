namespace Mobile.Infrastructure.Server.Translators
{
    public class ProtoDealToDealTranslator : IProtoDealToDealTranslator
    {
    }
}
