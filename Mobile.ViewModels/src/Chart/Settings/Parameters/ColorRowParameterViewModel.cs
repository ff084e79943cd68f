/*
 * Shows a drawing's color as a row of standard palette swatches plus a command that opens a custom
 * color picker. It keeps the highlighted swatch, the Argb field and the drawing's color in step.
 * The color is read through colorGetter, and every change to the Argb field is pushed out through
 * colorSetter by OnValueChanged. A swatch pick, a color coming back through IColorOwner, or the
 * drawing raising SettingsChanged each update the selected swatch and Argb. A color that is not in
 * the palette leaves no swatch selected while Argb still holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public class ColorRowParameterViewModel : ViewModel, IColorRowParameterViewModel, IColorOwner
    {
        private readonly IMobileThreadSafeField<Argb> _colorField;
        private readonly Func<Argb> _colorGetter;
        private readonly Action<Argb> _colorSetter;
        private readonly ICustomColorSelectionService _customColorSelectionService;
        private readonly IMainThreadDrawing _drawing;
        /// <summary>
        /// Maps each palette color to its swatch view model, so a lookup by Argb finds the swatch
        /// to highlight.
        /// </summary>
        private readonly Dictionary<Argb, IColorViewModel> _selectableColors;
        /// <summary>
        /// The swatch that is currently marked, or null when the color has no matching swatch.
        /// </summary>
        private IColorViewModel _selectedColorViewModel;

        public ColorRowParameterViewModel(IMainThreadDrawing drawing,
                                          Func<Argb> colorGetter,
                                          Action<Argb> colorSetter,
                                          string name,
                                          IMobileRelayCommandFactory mobileRelayCommandFactory,
                                          IStandardColorPaletteProvider standardColorPaletteProvider,
                                          ICustomColorSelectionService customColorSelectionService,
                                          IColorViewModelFactory drawingSheetSelectableColorViewModelFactory)
        {
            Name = name;
            _customColorSelectionService = customColorSelectionService;
            _drawing = drawing;
            _colorGetter = colorGetter;
            _colorSetter = colorSetter;
            // This is removed in Dispose. Otherwise the drawing keeps a reference to this view
            // model and keeps calling it.
            _drawing.SettingsChanged += OnDrawingSettingsChanged;
            // The field starts at the drawing's current color.
            _colorField = MobileThreadSafeFields.CreateMutable(this, _colorGetter(), OnValueChanged);

            // ToDictionary throws ArgumentException if the flattened palette repeats a color, so
            // every palette color must be distinct.
            _selectableColors = standardColorPaletteProvider.GetColorPalette().ColorsFlattened.ToDictionary(
                                                                                                            col => col,
                                                                                                            col => drawingSheetSelectableColorViewModelFactory.Create(in col));

            foreach (var drawingColorCell in SelectableColors)
            {
                // Every swatch reports its selection here. These handlers are detached in Dispose.
                drawingColorCell.WasSelected += SelectableColorSelected;
            }

            // Only a palette color gets a swatch marked here; a custom color leaves
            // SelectedColorViewModel null. Argb is not written, because the field already holds
            // this color.
            InitializeSelectedColor(_colorGetter());

            SelectCustomColorCommand = mobileRelayCommandFactory.Create(SelectCustomColor);
        }

        /// <summary>
        /// This object is passed to the custom color service as the owner, and this is how a color
        /// comes back. It takes the same path as a settings change.
        /// </summary>
        void IColorOwner.SetColorThreadSafe(Argb argb)
        {
            UpdateSelectedColor(argb);
        }

        public IColorViewModel SelectedColorViewModel
        {
            get => _selectedColorViewModel;
            private set => SetProperty(ref _selectedColorViewModel, value);
        }

        public IMobileCommand SelectCustomColorCommand { get; }

        public IEnumerable<IColorViewModel> SelectableColors => _selectableColors.Values;

        public Argb Argb
        {
            get => _colorField.Get();
            // The setter is private, so Argb changes only through the selection paths in this
            // class. Each change reaches colorSetter through OnValueChanged.
            private set => _colorField.Set(value);
        }

        public string Name { get; }

        private void OnDrawingSettingsChanged(IMainThreadDrawing drawing)
        {
            // The color is read again from the model so that an outside change to the drawing
            // shows up in this row.
            UpdateSelectedColor(_colorGetter());
        }

        protected void UpdateSelectedColor(Argb argb)
        {
            // The old swatch is cleared before the lookup, so at most one swatch stays marked. For
            // example, going from the red swatch to a custom color unmarks red, sets
            // SelectedColorViewModel to null, stores the new Argb, finds no match, and leaves
            // nothing marked.
            if (SelectedColorViewModel != null)
            {
                SelectedColorViewModel.IsSelected = false;
                SelectedColorViewModel = null;
            }

            Argb = argb;
            InitializeSelectedColor(argb);
        }

        private void InitializeSelectedColor(Argb argb)
        {
            if (_selectableColors.TryGetValue(argb, out var selectedColorViewModel))
            {
                selectedColorViewModel.IsSelected = true;
                SelectedColorViewModel = selectedColorViewModel;
            }
        }

        private void SelectCustomColor()
        {
            _customColorSelectionService.ShowColorPalette(this, Argb);
        }

        private void SelectableColorSelected(IColorViewModel selectedColorViewModel)
        {
            // Picking the current swatch again is ignored, so it is not unmarked and Argb is not
            // written again.
            if (selectedColorViewModel == SelectedColorViewModel)
            {
                return;
            }

            if (SelectedColorViewModel != null)
            {
                // Only the old swatch is unmarked here. Unlike InitializeSelectedColor, this
                // method does not set IsSelected on the new swatch.
                SelectedColorViewModel.IsSelected = false;
            }

            SelectedColorViewModel = selectedColorViewModel;
            // Argb is written last, so colorSetter runs once the selection state already matches
            // the new color.
            Argb = selectedColorViewModel.Argb;
        }

        private void OnValueChanged(Argb argb)
        {
            _colorSetter(argb);
        }

        public void Dispose()
        {
            // Detaching from the drawing first means no settings change can write into the field
            // after it has been disposed.
            _drawing.SettingsChanged -= OnDrawingSettingsChanged;
            _colorField.Dispose();
            SelectCustomColorCommand.Dispose();
            // This object created the swatches, so it detaches and disposes each one.
            foreach (var drawingColorCell in SelectableColors)
            {
                drawingColorCell.WasSelected -= SelectableColorSelected;
                drawingColorCell.Dispose();
            }
        }
    }
}
