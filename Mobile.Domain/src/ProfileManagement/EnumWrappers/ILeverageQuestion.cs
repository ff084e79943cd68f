/*
 * Leverage answer that reports blankness and an integer Score, with no typed value.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ILeverageQuestion : IIsBlankProvider
    {
        int Score { get; }
    }
}
