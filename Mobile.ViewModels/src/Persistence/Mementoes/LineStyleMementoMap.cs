/*
 * Tells the mapper how to persist one line style memento. Type, LineDash and LineWidth are mapped
 * with default handling, and Color through MapAsReference. PlotType is the only member given an
 * explicit type converter. Each entry names the member with nameof and supplies a getter and a
 * setter.
 */
using Mobile.Indicators.Internals;

using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence.Mementoes
{
	public class LineStyleMementoMap : ClassMap<Mobile.ViewModels.Chart.Settings.LineStyleMemento>
	{
		public LineStyleMementoMap()
		{
			Map(nameof(Mobile.ViewModels.Chart.Settings.LineStyleMemento.Type), m => m.Type, (m, value) => m.Type = value);
			// PlotType is read and written through EnumToIntConverter<PlotType> rather than the
			// mapper's default handling.
			Map(nameof(Mobile.ViewModels.Chart.Settings.LineStyleMemento.PlotType), m => m.PlotType, (m, value) => m.PlotType = value).UseTypeConverter<EnumToIntConverter<PlotType>>();
			Map(nameof(Mobile.ViewModels.Chart.Settings.LineStyleMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
			Map(nameof(Mobile.ViewModels.Chart.Settings.LineStyleMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
			MapAsReference(nameof(Mobile.ViewModels.Chart.Settings.LineStyleMemento.Color), m => m.Color, (m, value) => m.Color = value);
		}
	}
}
