/*
 * Persists a horizontal line, which adds only a price to the common drawing fields. The map lists
 * each property by name with a getter and a setter.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Persistence.Drawings
{
	public class HorizontalLineMemento : DrawingMemento
	{
		/// <summary>
		/// Null means no price is set.
		/// </summary>
		public double? Price { get; set; }
	}

	public class HorizontalLineMementoMap : ClassMap<HorizontalLineMemento>
	{
		public HorizontalLineMementoMap()
		{
			// The map covers all seven inherited properties plus Price, each under its property
			// name.
			Map(nameof(HorizontalLineMemento.InstanceId),
				m => m.InstanceId,
				(m, value) => m.InstanceId = value);

			Map(nameof(HorizontalLineMemento.SymbolName),
				m => m.SymbolName,
				(m, value) => m.SymbolName = value);

			Map(nameof(HorizontalLineMemento.Price),
				m => m.Price,
				(m, value) => m.Price = value);

			Map(nameof(HorizontalLineMemento.LineDash),
				m => m.LineDash,
				(m, value) => m.LineDash = value);

			Map(nameof(HorizontalLineMemento.LineWidth),
				m => m.LineWidth,
				(m, value) => m.LineWidth = value);

			Map(nameof(HorizontalLineMemento.IsLocked),
				m => m.IsLocked,
				(m, value) => m.IsLocked = value);

			// Color is a nested object, so it is mapped as a reference; MagnetType is stored as
			// its integer value through MapIntEnum.
			MapAsReference(nameof (HorizontalLineMemento.Color),
				m => m.Color,
				(m, value) => m.Color = value);
			
			MapIntEnum(nameof (HorizontalLineMemento.MagnetType),
				m => m.MagnetType,
				(m, value) => m.MagnetType = value);
		}
	}
}
