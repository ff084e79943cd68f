namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Range members start at 0 and carry no bounds in code.
    /// </summary>
    public enum AnnualIncome
    {
        Range1,

        Range2,

        Range3,

        Range4,

        Range5,

        Range6,

        Range7,

        // Names of the bands as the server translator reads them.
        From0To15K = Range1,
        From15KTo30K = Range2,
        From30KTo50K = Range3,
        From50KTo75K = Range4,
        From75KTo100K = Range5,
        From100KTo250K = Range6,
        MoreThan250K = Range7
    }
}
