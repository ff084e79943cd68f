/*
 * Gives typed payload translators a common untyped entry point. The generic argument fixes the
 * payload type, and the public method casts the already-deserialized object to it before calling
 * the subclass.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public abstract class BlotterPayloadTranslatorBase<TProtoPayload> : IBlotterPayloadTranslator
    {
        public abstract ProtoBlotterItemType ProtoItemType { get; }
        public abstract BlotterItemType[] DomainItemTypes { get; }
        /// <summary>
        /// Reports the generic argument, so the registered payload type always matches the type the
        /// cast below expects.
        /// </summary>
        public Type ProtoPayloadType { get; } = typeof(TProtoPayload);

        protected abstract Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, TProtoPayload protoPayload, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The payload must already be a TProtoPayload. Any other type throws InvalidCastException
        /// from this cast.
        /// </summary>
        public async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, object deserializedPayload, IPublicCancellationToken cancellationToken) =>
            await TranslateAsync(protoBlotterItem, (TProtoPayload) deserializedPayload, cancellationToken);
    }
}
