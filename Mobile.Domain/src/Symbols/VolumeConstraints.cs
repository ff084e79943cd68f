namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Volume limits in units; in lots every limit is divided by the lot size (min 1000, max 10000000,
    /// step 1000 with a lot of 100000 give 0.01 to 100 lots in steps of 0.01).
    /// </summary>
    public class VolumeConstraints : IVolumeConstraints
    {
        public VolumeConstraints(decimal min, decimal max, decimal step, decimal lotSize)
        {
            Min = min;
            Max = max;
            Step = step;
            LotSize = lotSize;
        }

        public decimal Min { get; private set; }

        public decimal Max { get; private set; }

        public decimal Step { get; private set; }

        public decimal LotSize { get; private set; }

        public decimal MinQuantity => ToQuantity(Min);

        public decimal MaxQuantity => ToQuantity(Max);

        public ISizeConstraints ToLotsConstraints()
        {
            return new SizeConstraints(ToQuantity(Min), ToQuantity(Max), ToQuantity(Step));
        }

        public ISizeConstraints ToUnitsConstraints()
        {
            return new SizeConstraints(Min, Max, Step);
        }

        /// <summary>
        /// Takes the values of the other constraints; holders of this instance see them.
        /// </summary>
        public void Update(IVolumeConstraints volumeConstraints)
        {
            Min = volumeConstraints.Min;
            Max = volumeConstraints.Max;
            Step = volumeConstraints.Step;
            LotSize = volumeConstraints.LotSize;
        }

        private decimal ToQuantity(decimal volume)
        {
            return LotSize != 0 ? volume / LotSize : volume;
        }
    }
}
