/*
 * Adds a typed InitializeAsync; the in modifier makes it contravariant, so a base parameter type
 * also serves derived ones.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface INavigatableViewModelWithParameter<in TInitParameter> : IInitializableViewModel
	{
		Task InitializeAsync(TInitParameter parameter);
	}
}
