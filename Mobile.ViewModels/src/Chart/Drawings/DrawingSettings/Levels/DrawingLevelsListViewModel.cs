/*
 * Page view model that, on initialization, asks the levels factory for one view model per level of
 * the passed drawing. It exposes them to the UI through a UI-thread collection wrapper. The
 * main-thread sequence and its wrapper are kept side by side so that Dispose can release both.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
	[Export(typeof(IDrawingLevelsListViewModel), InstanceKind.External)]
	public class DrawingLevelsListViewModel : PageViewModel<DrawingLevelsListParameter>, IDrawingLevelsListViewModel
	{
		private readonly IDrawingLevelsViewModelFactory _drawingLevelsViewModelFactory;
		/// <summary>
		/// Main-thread source sequence; Dispose disposes its items one by one.
		/// </summary>
		private IEnumerable<IDrawingLevelViewModel> _mainThreadLevels;
		private IUIThreadCollection<IDrawingLevelViewModel> _uiThreadLevels;

		public DrawingLevelsListViewModel(
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IDrawingLevelsViewModelFactory drawingLevelsViewModelFactory,
			IValidationAdapterFactory validationAdapterFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_drawingLevelsViewModelFactory = drawingLevelsViewModelFactory;
		}

		public override string Title => MobileStrings.Levels;

		public override string AnalyticScreenId => "DrawingLevelsList";

		public IUIThreadCollection<IDrawingLevelViewModel> Levels
		{
			get => _uiThreadLevels;
			private set => SetProperty(ref _uiThreadLevels, value);
		}

		protected override async Task InitializeAsync(
			DrawingLevelsListParameter parameters,
			IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			var drawing = parameters.Drawing;
			// A null drawing leaves Levels null; Dispose copes with that through its
			// null-conditional calls.
			if (drawing == null)
			{
				return;
			}

			_mainThreadLevels = _drawingLevelsViewModelFactory.CreateLevels(drawing);
			Levels = _mainThreadLevels.AsUIThreadCollection();
		}

		public override void Dispose()
		{
			// The UI wrapper is disposed first, then the level view models it wraps, and the base
			// page last.
			Levels?.Dispose();
			_mainThreadLevels?.DisposeAll();
			base.Dispose();
		}
	}
}
