/*
 * Asynchronously translates protobuf blotter items into domain items, either one item or a whole
 * array, with cancellation through the public token.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IProtoBlotterItemTranslator
	{
		Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoItem, IPublicCancellationToken cancellationToken);

		/// <summary>
		/// The array overload returns an array of domain items.
		/// </summary>
		Task<IBlotterItem[]> TranslateAsync(ProtoBlotterItem[] protoItems, IPublicCancellationToken cancellationToken);
	}
}
