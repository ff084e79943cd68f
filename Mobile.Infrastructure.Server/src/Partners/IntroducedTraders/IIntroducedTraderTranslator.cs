namespace Mobile.Infrastructure.Server.Partners.IntroducedTraders
{
    using Core.Protobuf.Server.Common;
    using Domain.Partner;

    /// <summary>
    /// The interface converts an introduced trader as a protocol object object to a corresponding domain object.   
    /// </summary>
    public interface IIntroducedTraderTranslator
    {
        /// <summary>
        /// Converts one item at a time; callers map collections themselves.
        /// </summary>
        IntroducedTrader ToDomain(ProtoIntroducedTrader protoObject);
    }
}
