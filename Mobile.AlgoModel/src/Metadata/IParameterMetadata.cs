/*
 * Describes one indicator parameter: display name, default, bounds and step, CLR property name,
 * value type and JSON name.
 */
using System;

namespace Mobile.AlgoModel.Metadata
{
    public interface IParameterMetadata
    {
        string FriendlyName { get; }

        object DefaultValue { get; }

        object MinValue { get; }

        object MaxValue { get; }

        double Step { get; }

        string PropertyName { get; }

        Type ValueType { get; }

        string JsonPropertyName { get; }
    }
}
