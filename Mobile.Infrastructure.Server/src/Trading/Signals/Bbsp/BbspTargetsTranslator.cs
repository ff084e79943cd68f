namespace Mobile.Infrastructure.Server.Trading.Signals.Bbsp
{
    /// <summary>
    /// Declares a class implementing IBbspTargetsTranslator whose body adds no members.
    /// </summary>
    public class BbspTargetsTranslator : IBbspTargetsTranslator
    {
    }
}
