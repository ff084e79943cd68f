/*
 * Maps the economic news proto type to the generic article types, one for articles with an image
 * and one for those without.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.News
{
    public sealed class BlotterEconomicNewsItemTranslator : BlotterNewsItemTranslatorBase
    {
        public BlotterEconomicNewsItemTranslator()
            : base(ProtoBlotterItemType.EconomicNewsItem, BlotterItemType.ArticleWithImage, BlotterItemType.ArticleWithoutImage)
        {
        }
    }
}
