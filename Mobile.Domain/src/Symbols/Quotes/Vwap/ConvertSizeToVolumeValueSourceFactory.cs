/*
 * Turns a Size into a nullable volume value source for a symbol.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
	[Export(InstanceKind.Singleton, typeof(IConvertSizeToVolumeValueSourceFactory))]
	public class ConvertSizeToVolumeValueSourceFactory : IConvertSizeToVolumeValueSourceFactory
	{
		private readonly IFactory<decimal, ISymbol, IConvertStakesToVolumeValueSource> _convertStakesToVolumeValueSourceFactory;

		public ConvertSizeToVolumeValueSourceFactory(IFactory<decimal, ISymbol, IConvertStakesToVolumeValueSource> convertStakesToVolumeValueSourceFactory)
		{
			_convertStakesToVolumeValueSourceFactory = convertStakesToVolumeValueSourceFactory;
		}

		public IValueSourcePerDependency<decimal?> Create(ISymbol symbolModel, Size size)
		{
			// A Volume-kind size is already a volume, so it is wrapped as a constant. Every other
			// kind is treated as a stake and converted by a source that follows the
			// quote-to-deposit exchange rate.
			switch (size.Kind)
			{
				case DomainSizeKind.Volume:
					return new ConstantValueSource<decimal?>(size.Volume);

				default:
					var convertStakesToVolumeValueSource = _convertStakesToVolumeValueSourceFactory.Create(size.Stake, symbolModel);
		            return convertStakesToVolumeValueSource;
			}
		}
	}
}
