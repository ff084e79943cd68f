/*
 * Maps JSON-keyed raw values onto CLR property names for one indicator. Data-series parameters are
 * resolved to series objects from the small chart source. If resolving a parameter fails, that
 * parameter gets its metadata default.
 */
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.MarketApi;

namespace Mobile.AlgoModel.Metadata;

public static class ParametersConverter
{
    public static Dictionary<string, object> ConvertParameters(
        IIndicatorMetadata metadata,
        IDictionary<string, object> parameterValues,
        ISmallChartSource smallChartSource)
    {
        Dictionary<string, object> ret = new();
        foreach (ParameterMetadata param in metadata.Parameters)
        {
            string propertyName = param.PropertyName;
            try
            {
                if (param.ValueType.IsApiDataSeries())
                {
                    // A series parameter arrives as an identity string. It is registered before
                    // the lookup, so the registration stays in place even if the lookup then
                    // throws.
                    string seriesIdentity = (string)parameterValues[param.JsonPropertyName];
                    smallChartSource.RegisterIncomingIndicatorSeries(seriesIdentity);
                    ret[propertyName] = smallChartSource.GetDataSeriesByIdentity(seriesIdentity);
                }
                else
                {
                    ret[propertyName] = parameterValues[param.JsonPropertyName];
                }
            }
            catch
            {
                // Catches any failure, such as a missing JSON key or a non-string identity, and
                // falls back to DefaultValue.
                ret[propertyName] = param.DefaultValue;
            }
        }

        return ret;
    }
}
