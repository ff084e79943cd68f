/*
 * Data-free message record, also built with the default strategy kind.
 */
namespace Mobile.AlgoModel.Messages.Initialization;

public record class InitializeSmallIndicatorMessage : Message
{
    public InitializeSmallIndicatorMessage() : base(MessageStrategyKind.Default)
    {
    }
}
