/*
 * Base class for a settings-sheet row that has an icon, a tap command and a lazily built list of
 * editors. A tap runs OnTapped, which raises Tapped with the row itself; subclasses can override
 * OnTapped. The editors are built once, from the supplied factory, on the first read of
 * ContainedParameters. Dispose releases the command and whichever editors were built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// A sheet row with an icon. Its editors are built on first use and disposed with the row.
    /// </summary>
    public class DrawingParametersSheetParameterViewModel : ViewModel, IDrawingParametersSheetParameterViewModel, IDisposable
    {
        private readonly Func<IEnumerable<IParameterViewModel>> _createParameters;
        private IParameterViewModel[] _parameters;
        private bool _isSelected;

        public DrawingParametersSheetParameterViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                        Func<IEnumerable<IParameterViewModel>> createParameters,
                                                        SheetDrawingParameterIcon icon,
                                                        bool isGroupStarter = false)
        {
            _createParameters = createParameters;
            Icon = icon;
            IsGroupStarter = isGroupStarter;
            TapCommand = mobileRelayCommandFactory.Create(OnTapped);
        }

        public virtual SheetDrawingParameterIcon Icon { get; }
        public bool IsGroupStarter { get; }
        public IMobileCommand TapCommand { get; }
        /// <summary>
        /// A null factory or a null result gives an empty array. The array is cached, so later
        /// reads return the same editor instances. After Dispose clears the cache, a read would
        /// build a new set.
        /// </summary>
        public IEnumerable<IParameterViewModel> ContainedParameters => _parameters ??= (_createParameters?.Invoke() ?? Enumerable.Empty<IParameterViewModel>()).ToArray();

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public event Action<IDrawingParametersSheetParameterViewModelBase> Tapped;

        protected virtual void OnTapped()
        {
            Tapped?.Invoke(this);
        }

        public virtual void Dispose()
        {
            TapCommand.Dispose();
            // If the editors were never read, there is nothing more to release.
            if (_parameters == null)
            {
                return;
            }
            foreach (var parameter in _parameters)
            {
                parameter.Dispose();
            }
            // Clearing the cache keeps a second Dispose from disposing the same editors again.
            _parameters = null;
        }
    }
}
