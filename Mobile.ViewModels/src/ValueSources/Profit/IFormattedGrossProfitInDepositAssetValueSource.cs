using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    /// <summary>
    /// Formatted gross profit of a protection in the deposit asset; it recalculates only between
    /// StartCalculations and StopCalculations.
    /// </summary>
    public interface IFormattedGrossProfitInDepositAssetValueSource : IValueSourcePerDependency<string>
    {
        void StartCalculations();
        void StopCalculations();
    }
}
