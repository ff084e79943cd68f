/*
 * Supplies the Type of the app view model to start with.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IInitialAppTypeProvider
	{
		Type AppType { get; }
	}
}
