using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// A symbol traded by volume has no stake limits; it gets null. Stake values come in cents.
	/// </summary>
	[Export(typeof(IStakeConstraintsTranslator))]
	public sealed class StakeConstraintsTranslator : IStakeConstraintsTranslator
	{
		public ISizeConstraints Translate(ProtoSymbol protoSymbol)
		{
			if (!protoSymbol.ShouldSerializeMinStake())
			{
				return null;
			}

			var min = protoSymbol.MinStake.ToMoneyFromCents();
			var max = protoSymbol.MaxStake.ToMoneyFromCents();
			// Without an explicit step, the minimum stake is the step, as for volumes.
			var step = protoSymbol.ShouldSerializeStepStake() ? protoSymbol.StepStake.ToMoneyFromCents() : min;

			return new SizeConstraints(min, max, step);
		}
	}
}
