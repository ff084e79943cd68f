/*
 * Data-free message record built with the default message strategy kind.
 */
namespace Mobile.AlgoModel.Messages.Initialization;

public record class CalculateIndicatorMessage : Message
{
    public CalculateIndicatorMessage() : base(MessageStrategyKind.Default)
    {
    }
}
