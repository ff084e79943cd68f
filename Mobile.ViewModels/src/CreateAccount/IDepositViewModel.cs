/*
 * Validated deposit amount input with preset choices and a change event that carries no data.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount
{
	public interface IDepositViewModel : IViewModelWithValidation, INotifyPropertyChanged
	{
		decimal[] PredefinedValues { get; }
		decimal Value { get; set; }

		event Action ValueChanged;
	}
}
