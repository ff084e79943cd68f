/*
 * Turns raw server blotter items into domain blotter items in three steps. First the payload bytes
 * are deserialized according to the item type. Then the translator for that type is found through
 * IBlotterTranslatorsMap. Finally that translator builds the item. A failure at either of the
 * first two steps, or a null from the translator, gives null. In builds that show test tools, a
 * null result is replaced by an item from the unknown-item factory. The array overload runs every
 * item at once and returns only the items that produced a result.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Blotter.Items;
using Core.Tools.Extensions;
using Core.Tools.Application.Configuration;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(ExternallyControlled = true, ImplementsInterface = typeof(IProtoBlotterItemTranslator))]
    public class ProtoBlotterItemTranslator : IProtoBlotterItemTranslator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProtoBlotterItemTranslator));

        private readonly IBlotterPayloadDeserializer _blotterPayloadDeserializer;
        private readonly IBlotterTranslatorsMap _blotterTranslatorsMap;
        private readonly IBuildConfiguration _buildConfiguration;

        private readonly IProtoLogFormatter _protoLogFormatter;
        private readonly IUnknownBlotterItemFactory _unknownBlotterItemFactory;

        public ProtoBlotterItemTranslator(IBlotterTranslatorsMap blotterTranslatorsMap, IUnknownBlotterItemFactory unknownBlotterItemFactory, IBlotterPayloadDeserializer blotterPayloadDeserializer, IBuildConfiguration buildConfiguration, IProtoLogFormatter protoLogFormatter)
        {
            _blotterTranslatorsMap = blotterTranslatorsMap;
            _unknownBlotterItemFactory = unknownBlotterItemFactory;
            _blotterPayloadDeserializer = blotterPayloadDeserializer;
            _buildConfiguration = buildConfiguration;
            _protoLogFormatter = protoLogFormatter;
        }

        public async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, IPublicCancellationToken cancellationToken)
        {
            IBlotterItem result = await TryTranslateAsync(protoBlotterItem, cancellationToken);

            // In test-tool builds, untranslatable items stay visible as unknown items instead of
            // disappearing. In other builds, null goes back to the caller.
            if (result == null && _buildConfiguration.ShowTestTools)
            {
                return _unknownBlotterItemFactory.Create(protoBlotterItem);
            }

            return result;
        }

        public async Task<IBlotterItem[]> TranslateAsync(ProtoBlotterItem[] protoItems, IPublicCancellationToken cancellationToken)
        {
            // Task.WhenAll starts all translations together and keeps the input order in its
            // results. If any single translation throws, the whole call fails. Null results are
            // removed afterwards, so the output can be shorter than the input.
            return (await Task.WhenAll(protoItems.Select(i => TranslateAsync(i, cancellationToken))))
                .Where(r => r != null)
                .ToArray();
        }

        private async Task<IBlotterItem> TryTranslateAsync(ProtoBlotterItem protoBlotterItem, IPublicCancellationToken cancellationToken)
        {
            // Deserialization is given the item type so it can choose the payload class. A null
            // result stops the process before any lookup or logging.
            var translatedPayload = _blotterPayloadDeserializer.Deserialize(protoBlotterItem.ItemPayload, protoBlotterItem.ItemType);
            if (translatedPayload == null)
            {
                return null;
            }

            var id = protoBlotterItem.ItemId.ToStringOrNullValue();
            // Logs the whole formatted payload at Info level for every item. How much detail
            // appears is set by ProtoLogFormatter.
            _logger.Info($"Payload translated for id: {id}. {_protoLogFormatter.FormatForLog(translatedPayload)}");

            IBlotterPayloadTranslator translator = _blotterTranslatorsMap.GetTranslator(protoBlotterItem.ItemType);
            // GetTranslator has already logged a warning for an unmapped type, so no second
            // message is written here.
            if (translator == null)
            {
                return null;
            }

            IBlotterItem result = await translator.TranslateAsync(protoBlotterItem, translatedPayload, cancellationToken);
            _logger.Info($"Item translation finished for {id}.");

            return result;
        }
    }
}
