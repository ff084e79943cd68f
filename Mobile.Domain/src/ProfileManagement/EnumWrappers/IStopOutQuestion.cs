/*
 * Stop-out answer that reports blankness and an integer Score, with no typed value.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IStopOutQuestion : IIsBlankProvider
    {
        int Score { get; }
    }
}
