/*
 * Builds a symbol's volume constraints from its protobuf message. Minimum, maximum, step and lot
 * size are all converted from cents, and when the server sent no step volume the minimum volume
 * serves as the step. Each converted value that equals zero is logged as a warning with the symbol
 * name, but the constraints are still created with it.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Server.Extensions;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(IVolumeConstraintsTranslator))]
	public class VolumeConstraintsTranslator : IVolumeConstraintsTranslator
	{
		private static readonly ILogger _logger = Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(VolumeConstraintsTranslator));

		public VolumeConstraints Translate(ProtoSymbol protoSymbol)
		{
			var protoMin = protoSymbol.MinVolume;
			var protoMax = protoSymbol.MaxVolume;
			// For example, with MinVolume 1000 and no StepVolume sent, the step is also 1000, so
			// step and minimum convert to the same value.
			var protoStep = GetStepVolume(protoSymbol);
			var protoLotSize = protoSymbol.LotSize;

			var min = protoMin.ToMoneyFromCents();
			var max = protoMax.ToMoneyFromCents();
			var step = protoStep.ToMoneyFromCents();
			var lotSize = protoLotSize.ToMoneyFromCents();

			// Zero values only produce warnings; nothing here rejects them or substitutes another
			// value.
			if (min == 0)
			{
				_logger.Warn("XT-7121. A symbol with VolumeConstraints.Min == 0: {0}", protoSymbol.Name);
			}

			if (max == 0)
			{
				_logger.Warn("XT-7121. A symbol with VolumeConstraints.Max == 0: {0}", protoSymbol.Name);
			}

			if (step == 0)
			{
				_logger.Warn("XT-7121. A symbol with VolumeConstraints.Step == 0: {0}", protoSymbol.Name);
			}

			if (lotSize == 0)
			{
				_logger.Warn("XT-7121. A symbol with VolumeConstraints.LotSize == 0: {0}", protoSymbol.Name);
			}

			return new VolumeConstraints(min, max, step, lotSize);
		}

		private static long GetStepVolume(ProtoSymbol protoSymbol)
		{
			return protoSymbol.ShouldSerializeStepVolume() ? protoSymbol.StepVolume : protoSymbol.MinVolume;
		}
	}
}
