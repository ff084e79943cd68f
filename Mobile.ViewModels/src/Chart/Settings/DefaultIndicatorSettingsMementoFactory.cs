/*
 * Builds the persisted settings of a new indicator instance from its metadata defaults: default
 * parameter values, one line style per metadata line, the given instance id and the metadata's
 * type GUID as text.
 */
using System.Linq;
using Mobile.Domain.Extensions;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Persistence.Mementoes;
using Core.Container.Attributes;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Settings
{
    [Export(Instance, "Chart", typeof(IDefaultIndicatorSettingsMementoFactory))]
    public class DefaultIndicatorSettingsMementoFactory : IDefaultIndicatorSettingsMementoFactory
    {
        public IndicatorSettingsMemento Create(string instanceGuid, IndicatorMetadata metadata)
        {
            var parameterValuesDictionary = new ParameterValuesMemento();

            foreach (var parameterValuesEntry in metadata.GetDefaultParameterValues())
            {
                // Each value is stored with its runtime type's full name, which
                // TranslateIndicatorValuesMementoes later checks to restore ints and doubles.
                parameterValuesDictionary.Values[parameterValuesEntry.Key] = new ParameterValueMemento
                {
                    Value = parameterValuesEntry.Value,
                    TypeFullName = parameterValuesEntry.Value.GetType().FullName
                };
            }

            // Only type, plot type and color come from the metadata; LineWidth stays at the
            // memento default of 1 and LineDash at 0.
            var lineStyles = metadata.Lines
                                     .Select(defaultLineStyle => new LineStyleMemento()
                                     {
                                         Type = defaultLineStyle.Type,
                                         PlotType = defaultLineStyle.PlotType,
                                         Color = defaultLineStyle.Argb.ToColorMemento()
                                     })
                                     .ToList();

            // The instance id is taken as given; this factory does not generate it.
            return new IndicatorSettingsMemento
                   {
                       InstanceId = instanceGuid,
                       TypeId = metadata.TypeGuid.ToString(),
                       Parameters = parameterValuesDictionary,
                       LineStyles = lineStyles
                   };
        }
    }
}
