/*
 * Confirmation page shown before copying starts, with five checkboxes each paired with a toggle
 * command, the broker title, the strategy name, and a sticky button with its own title and
 * command. Checkbox setters are marked UsedImplicitly, meaning they are reached through binding or
 * reflection rather than direct calls.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingWarningPageViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, INotifyPropertyChanged, IDisposable
	{
		bool Checkbox1 { get; [UsedImplicitly] set; }

		bool Checkbox2 { get; [UsedImplicitly] set; }

		bool Checkbox3 { get; [UsedImplicitly] set; }

		bool Checkbox4 { get; [UsedImplicitly] set; }

		bool Checkbox5 { get; [UsedImplicitly] set; }

		IMobileCommand ToggleCheckbox1 { get; }

		IMobileCommand ToggleCheckbox2 { get; }

		IMobileCommand ToggleCheckbox3 { get; }

		IMobileCommand ToggleCheckbox4 { get; }

		IMobileCommand ToggleCheckbox5 { get; }

		string BrokerTitle { get; }

		string StrategyName { get; }

		string StickyButtonTitle { get; }

		IMobileCommand StickyButtonCommand { get; }

		IMobileCommand ShowEulaCommand { get; }
	}

	/// <summary>
	/// NotStartCopying aliases Other, so both are 0 and equal the default value, while Ok is 1; a
	/// switch cannot list both as cases.
	/// </summary>
	public enum StartCopyingWarningResult
	{
		Other = 0,

		Ok = 1,
		NotStartCopying = Other
	}
}
