/*
 * View model for one chart drawing in a list. It exposes the drawing's localized title and
 * instance id, a command to remove the drawing from the repository, a command to flip its lock,
 * and the drawing's parameter view models as expandable child items. The lock state is read
 * through a calculated field that the toggle command refreshes. Dispose tears down the commands
 * and child items once.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(InstanceKind.PerCall, "Chart", new[] { typeof(IDrawingViewModel) })]
    public sealed class DrawingViewModel : ExpandableViewModelBase<IParameterViewModel>, IDrawingViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DrawingViewModel));
        private readonly ICalculatedField<bool> _isLocked;
        private readonly IParameterViewModel[] _items;
        private bool _disposed;

        public DrawingViewModel(
            IMainThreadDrawing drawing,
            IMainThreadDrawingRepository drawingRepository,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDrawingParameterCollectionFactory drawingParameterCollectionFactory)
            : base(mobileRelayCommandFactory)
        {
            // The getter reads the live drawing, and the drawing's current lock state is also
            // passed in as the starting value.
            _isLocked = CalculatedFields.CreateCalculatedField<bool>(
                this,
                nameof(IsLocked),
                () => drawing.IsLocked,
                drawing.IsLocked);

            Title = drawing.DrawingType.ToDisplayName();
            Id = drawing.InstanceId;
            RemoveCommand = mobileRelayCommandFactory.Create(
                () => { drawingRepository.Remove(drawing); });
            ToggleLockCommand = mobileRelayCommandFactory.Create(
                () =>
                {
                    drawing.IsLocked = !drawing.IsLocked;
                    // Refresh comes right after the flip so that IsLocked, bound under
                    // nameof(IsLocked), picks up the new state.
                    _isLocked.Refresh();
                });

            // Parameter view models are built once per drawing here and are owned by this
            // instance, which disposes them.
            _items = drawingParameterCollectionFactory.Create(drawing);
        }

        public string Title { get; }

        public string Id { get; }

        public IMobileCommand RemoveCommand { get; }

        public IMobileCommand ToggleLockCommand { get; }

        public override IEnumerable<IParameterViewModel> Items => _items;

        public bool IsLocked => _isLocked.Value;

        public override void Dispose()
        {
            // A second Dispose logs a developer error and returns without disposing anything
            // again, so the commands and items are released only once.
            if (_disposed)
            {
                _logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            _disposed = true;
            RemoveCommand.Dispose();
            ToggleLockCommand.Dispose();
            _items.DisposeAll();
            base.Dispose();
        }
    }
}
