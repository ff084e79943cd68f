/*
 * Mobile command contract for showing the EULA, with no extra members.
 */
namespace Mobile.ViewModels.Commands
{
    public interface IShowEulaCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
