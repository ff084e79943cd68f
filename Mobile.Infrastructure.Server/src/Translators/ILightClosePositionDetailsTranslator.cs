using Core.Protobuf.Server.Common;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface ILightClosePositionDetailsTranslator
    {
        /// <summary>Null when the deal carries no close detail (an opening deal).</summary>
        ILightClosePositionDetails Translate(ProtoClosePositionDetail protoDetail, decimal lotSize);
    }
}
