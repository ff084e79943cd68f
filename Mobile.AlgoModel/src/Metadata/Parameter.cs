/*
 * Pairs a parameter's fixed metadata with a value that can be reassigned later.
 */
namespace Mobile.AlgoModel.Metadata;

public class Parameter
{
    public Parameter(ParameterMetadata metadata, object value)
    {
        Value = value;
        Metadata = metadata;
    }

    public ParameterMetadata Metadata { get; }

    public object Value { get; set; }
}
