/*
 * Opens a color picker in whichever mode was used last. The persisted mode is read on each call:
 * Standard goes to the standard picker service and any other value goes to the custom one. Both of
 * those services write their own mode back before showing their page, so the next call reopens the
 * same kind of picker.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Mode;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;

namespace Mobile.ViewModels.Dialogs.ColorPicker
{
    [Export(typeof(IColorSelectionService))]
    public class ColorSelectionService : IColorSelectionService
    {
        private readonly IColorSelectionModePersistenceService _colorSelectionModePersistenceService;
        private readonly ICustomColorSelectionService _customColorSelectionService;
        private readonly IStandardColorSelectionService _standardColorSelectionService;

        public ColorSelectionService(ICustomColorSelectionService customColorSelectionService, IStandardColorSelectionService standardColorSelectionService, IColorSelectionModePersistenceService colorSelectionModePersistenceService)
        {
            _customColorSelectionService = customColorSelectionService;
            _standardColorSelectionService = standardColorSelectionService;
            _colorSelectionModePersistenceService = colorSelectionModePersistenceService;
        }

        /// <summary>
        /// The color owner and the optional default color are passed through unchanged to the
        /// chosen service.
        /// </summary>
        public void ShowColorPalette(IColorOwner colorHolder, Argb? defaultColor)
        {
            if (_colorSelectionModePersistenceService.LastMode == ColorSelectionMode.Standard)
            {
                _standardColorSelectionService.ShowColorPalette(colorHolder, defaultColor);
            }
            else
            {
                _customColorSelectionService.ShowColorPalette(colorHolder, defaultColor);
            }
        }
    }
}
