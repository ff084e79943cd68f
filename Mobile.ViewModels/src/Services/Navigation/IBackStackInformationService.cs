/*
 * Queries the back stack by exact type, or by any assignable type.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IBackStackInformationService
	{
		bool ContainsExactType(Type viewModel);
		bool ContainsAnyAssignableType(params Type[] viewModelTypes);
	}
}
