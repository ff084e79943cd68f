/*
 * One planned back-stack entry: the view model type and its parameter.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IBackStackConfigurationItem
	{
		Type ViewModelType { get; }
		object ViewModelParameter { get; }
	}
}
