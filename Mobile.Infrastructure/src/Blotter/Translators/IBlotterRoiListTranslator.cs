/*
 * Asynchronously converts a list of raw protobuf ROI entries into read-only domain Roi values,
 * taking an all-time TWROI rate as extra input.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IBlotterRoiListTranslator
	{
		Task<IReadOnlyList<Roi>> Translate(
			IList<ProtoTWRoi> rawRois, 
			decimal allTimeTwroiRate, 
			IPublicCancellationToken cancellationToken);
	}
}
