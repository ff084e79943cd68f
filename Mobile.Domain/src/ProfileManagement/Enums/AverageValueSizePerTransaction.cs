/*
 * Average transaction size bands from Low (0) to High (2).
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum AverageValueSizePerTransaction
    {
        Low,
        Average,
        High
    }
}
