/*
 * Persists a vertical line, which adds only a time to the common drawing fields. Its map mirrors
 * the horizontal line's, with DateTime in place of Price.
 */
using System;
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Persistence.Drawings
{
	public class VerticalLineMemento : DrawingMemento
	{
		public DateTime? DateTime { get; set; }
	}

	public class VerticalLineMementoMap : ClassMap<VerticalLineMemento>
	{
		public VerticalLineMementoMap()
		{
			// Every inherited property is listed by name with a getter and setter, alongside the
			// line's own DateTime.
			Map(nameof(VerticalLineMemento.InstanceId),
				m => m.InstanceId,
				(m, value) => m.InstanceId = value);

			Map(nameof(VerticalLineMemento.SymbolName),
				m => m.SymbolName,
				(m, value) => m.SymbolName = value);

			// DateTime is nullable, so a line with no time set is mapped as null.
			Map(nameof(VerticalLineMemento.DateTime),
				m => m.DateTime,
				(m, value) => m.DateTime = value);

			Map(nameof(VerticalLineMemento.LineDash),
				m => m.LineDash,
				(m, value) => m.LineDash = value);

			Map(nameof(VerticalLineMemento.LineWidth),
				m => m.LineWidth,
				(m, value) => m.LineWidth = value);

			Map(nameof(VerticalLineMemento.IsLocked),
				m => m.IsLocked,
				(m, value) => m.IsLocked = value);

			// Color is mapped as a nested reference and MagnetType as its integer value, the same
			// as in the horizontal line map.
			MapAsReference(nameof (VerticalLineMemento.Color),
				m => m.Color,
				(m, value) => m.Color = value);
			
			MapIntEnum(nameof (VerticalLineMemento.MagnetType),
				m => m.MagnetType,
				(m, value) => m.MagnetType = value);
		}
	}
}
