/*
 * Settable flag that allows or blocks execution, with a change event.
 */
using System;

namespace Mobile.ViewModels.Commands.Positions
{
	public interface IPositionCommandExecutionContext
	{
		bool IsExecutionAllowed { get; set; }
		event Action IsExecutionAllowedChanged;
	}
}
