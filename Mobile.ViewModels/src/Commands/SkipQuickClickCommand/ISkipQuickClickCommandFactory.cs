/*
 * Wraps an existing command together with a TimeSpan wait time.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
	public interface ISkipQuickClickCommandFactory
	{
		IMobileCommand Create(IMobileCommand command, TimeSpan waitTime);
	}
}
