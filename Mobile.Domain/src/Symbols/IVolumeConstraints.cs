namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Volume limits of a symbol in units of its base asset, with the lot size they convert to lots by.
    /// </summary>
    public interface IVolumeConstraints : ISizeConstraints
    {
        decimal LotSize { get; }

        decimal MinQuantity { get; }

        decimal MaxQuantity { get; }

        ISizeConstraints ToLotsConstraints();

        ISizeConstraints ToUnitsConstraints();
    }
}
