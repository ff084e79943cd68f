/*
 * A sheet row tied to one shape of a drawing, such as a point or a line. A tap first sets the
 * drawing's selected shape to the row's SelectedShape and then raises Tapped, so listeners already
 * see the new selection. Its editors come from the supplied function on the first read of
 * ContainedParameters and are kept until Dispose.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
	/// <summary>
	/// A sheet row for one shape of a drawing (a point, a line). Tapping it selects that shape on
	/// the drawing; its editors are built on first use and disposed with the row.
	/// </summary>
	public sealed class DrawingParametersSheetShapeParameterViewModel<TDrawing> : ViewModel, IDrawingParametersSheetShapeParameterViewModel, IDisposable
		where TDrawing : IMainThreadDrawing
	{
		private readonly Func<INamedParameterViewModel[]> _createParameters;
		private readonly TDrawing _drawing;
		private INamedParameterViewModel[] _parameters;
		private bool _isSelected;

		public DrawingParametersSheetShapeParameterViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory,
			Func<INamedParameterViewModel[]> createParameters, SheetDrawingParameterIcon icon, SelectedShape selectedShape, TDrawing drawing,
			bool isGroupStarter)
		{
			_createParameters = createParameters;
			_drawing = drawing;
			Icon = icon;
			SelectedShape = selectedShape;
			IsGroupStarter = isGroupStarter;
			TapCommand = mobileRelayCommandFactory.Create(OnTapped);
		}

		public SelectedShape SelectedShape { get; }
		public SheetDrawingParameterIcon Icon { get; }
		public bool IsGroupStarter { get; }
		public IMobileCommand TapCommand { get; }
		/// <summary>
		/// Unlike the base row, this calls the factory without a null check and caches its array
		/// exactly as returned.
		/// </summary>
		public IEnumerable<IParameterViewModel> ContainedParameters => _parameters ??= _createParameters();

		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}

		public event Action<IDrawingParametersSheetParameterViewModelBase> Tapped;

		private void OnTapped()
		{
			// The drawing's selection is updated before Tapped is raised, so every Tapped handler
			// runs with the shape already selected.
			_drawing.SetSelectedShapeFromMainThread(SelectedShape);
			Tapped?.Invoke(this);
		}

		public void Dispose()
		{
			TapCommand.Dispose();
			if (_parameters == null)
			{
				return;
			}
			foreach (var parameter in _parameters)
			{
				parameter.Dispose();
			}
			// Clearing the cache keeps a repeated Dispose from disposing the same editors twice.
			_parameters = null;
		}
	}
}
