/*
 * A named parameter view model that exposes a colour as a non-null Argb value marked for
 * property-change notification.
 */
using Core.Tools.System;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IDrawingColorParameterViewModel : INamedParameterViewModel
	{
		[PropertyChanged]
		[NotNull]
		Argb Argb { get; set; }
	}
}
