/*
 * The size of a contract-for-difference trade: a volume with its measurement units, as opposed to
 * a spread-betting stake.
 */
namespace Mobile.Domain.Blotter.Events
{
    public sealed class ContractForDifferenceBlotterSize : IBlotterSize
    {
        public ContractForDifferenceBlotterSize(decimal volume, string measurementUnits)
        {
            Volume = volume;
            MeasurementUnits = measurementUnits;
        }

        public decimal Volume { get; }

        public string MeasurementUnits { get; }
    }
}
