/*
 * Converts indicator settings between their persisted memento form and the runtime dictionary used
 * by IndicatorData. Reading maps stored longs back to int and decimals to double when the recorded
 * type name asks for it; writing narrows in-range longs to int and decimals to double and records
 * the resulting type name. Both directions keep every key and pass other values through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Extensions
{
    public static class IndicatorSettingsMementoExtensions
    {
        public static IndicatorData ToIndicatorData(this IndicatorSettingsMemento memento)
        {
            var parameters = TranslateIndicatorValuesMementoes(memento.Parameters.Values);
            var lineStyles = memento.LineStyles.Select(m => m.ToIndicatorLineStyle()).ToList();
            // Line styles are converted in stored order through ToIndicatorLineStyle.
            return new IndicatorData(memento.InstanceId!, memento.TypeId!, parameters, lineStyles, 0);
        }

        public static Dictionary<string, object> TranslateIndicatorValuesMementoes(
            this Dictionary<string, ParameterValueMemento> parametersDictionary)
        {
            var result = new Dictionary<string, object>();

            foreach (var (key, rawParameterValue) in parametersDictionary)
            {
                switch (rawParameterValue.TypeFullName)
                {
                    // Example: TypeFullName System.Int32 with a long 14 yields int 14; a long
                    // equal to int.MaxValue fails the strict bounds and stays long.
                    case var _ when rawParameterValue.TypeFullName == typeof(int).FullName
                                    && rawParameterValue.Value is long rawLongValue:
                        if (rawLongValue > int.MinValue && rawLongValue < int.MaxValue)
                        {
                            result.Add(key, Convert.ToInt32(rawLongValue));
                        }
                        else
                        {
                            result.Add(key, rawParameterValue.Value);
                        }

                        break;

                    // A value recorded as System.Double but held as decimal, such as 2.5m, becomes
                    // the double 2.5.
                    case var _ when rawParameterValue.TypeFullName == typeof(double).FullName
                                    && rawParameterValue.Value is decimal rawDecimalValue:
                        result.Add(key, Decimal.ToDouble(rawDecimalValue));
                        break;

                    default:
                        result.Add(key, rawParameterValue.Value);
                        break;
                }
            }

            return result;
        }

        public static Dictionary<string, ParameterValueMemento> TranslateIndicatorValuesMementoes(
            this Dictionary<string, object> parametersDictionary)
        {
            var parameters = new Dictionary<string, ParameterValueMemento>();

            foreach (var (key, value) in parametersDictionary)
            {
                // Example: 20L becomes int 20 and 0.5m becomes the double 0.5; ints, doubles and
                // strings are saved as they are.
                var valueToSave = value switch
                {
                    long castedLongValue when castedLongValue > int.MinValue && castedLongValue < int.MaxValue => Convert
                        .ToInt32(castedLongValue),
                    decimal castedDecimalValue => Decimal.ToDouble(castedDecimalValue),
                    _ => value
                };

                // The type name comes from the converted value, so narrowed longs are recorded as
                // System.Int32.
                parameters.Add(key,
                    new ParameterValueMemento
                    {
                        TypeFullName = valueToSave.GetType().FullName,
                        Value = valueToSave
                    });
            }

            return parameters;
        }
    }
}
