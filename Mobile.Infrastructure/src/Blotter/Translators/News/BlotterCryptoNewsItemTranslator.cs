/*
 * Maps the crypto news proto type to the crypto article types, one for articles with an image and
 * one for those without.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.News
{
    public sealed class BlotterCryptoNewsItemTranslator : BlotterNewsItemTranslatorBase
    {
        public BlotterCryptoNewsItemTranslator()
            : base(ProtoBlotterItemType.CryptoNewsItem, BlotterItemType.CryptoArticleWithImage, BlotterItemType.CryptoArticleWithoutImage)
        {
        }
    }
}
