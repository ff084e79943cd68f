/*
 * Reports whether a value is blank.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IIsBlankProvider
    {
        bool IsBlank { get; }
    }
}
