/*
 * Tracks the current balance line page within an array of states. It has next and previous page
 * moves and separate events for a state change and a change of the states list.
 */
using System;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceLineStateManager
	{
		BalanceLineState State { get; }
		BalanceLineState[] States { get; }
		void NextPage();
		void PreviousPage();
		event Action Changed;
		event Action StatesChanged;
	}
}
