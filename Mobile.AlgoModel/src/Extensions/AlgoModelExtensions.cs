/*
 * Extension helpers: one wraps a message string and a cause into an AlgoActivationException, the
 * other lists an indicator's parameter defaults by JSON name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Extensions
{
    public static class AlgoModelExtensions
    {
        public static AlgoActivationException CreateAlgoActivationException(this string message, Exception innerException)
        {
            return new AlgoActivationException(message, innerException);
        }

        /// <summary>
        /// Default value of every parameter, keyed by its JSON name.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, object>> GetDefaultParameterValues(this IIndicatorMetadata metadata)
        {
            // Select is lazy, so metadata.Parameters is read again on each enumeration; for SMA
            // this yields source with Close and periods with 14.
            return metadata.Parameters.Select(parameter => new KeyValuePair<string, object>(parameter.JsonPropertyName, parameter.DefaultValue));
        }
    }
}
