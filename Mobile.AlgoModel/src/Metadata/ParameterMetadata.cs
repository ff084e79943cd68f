/*
 * Describes one indicator parameter: display name, default, bounds, step, the CLR property and
 * type it sets, and its JSON key.
 */
namespace Mobile.AlgoModel.Metadata;

public sealed record ParameterMetadata : IParameterMetadata
{
    public string FriendlyName { get; init; }

    public object DefaultValue { get; init; }
    
    public object MinValue { get; init; }
    
    public object MaxValue { get; init; }
    
    public double Step { get; init; }

    public string PropertyName { get; init; }
    
    public Type ValueType { get; init; }

    public string JsonPropertyName { get; init; }

    /// <summary>
    /// Replaces the record's generated member listing with just FriendlyName, which is null when it
    /// is not initialised.
    /// </summary>
    public override string ToString()
    {
        return FriendlyName;
    }
}
