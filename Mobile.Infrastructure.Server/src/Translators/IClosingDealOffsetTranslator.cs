using Core.Protobuf.Server.Common;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IClosingDealOffsetTranslator
    {
        /// <summary>The opening side of a closing deal, as far as its close details tell it.</summary>
        IClosingDealOffset Translate(ProtoDeal protoDeal);
    }
}
