/*
 * Settings for a text input dialog: a fixed title plus mutable button labels, initial text,
 * description and validator. These default to the localized OK and Cancel strings, empty strings
 * and the default dialog text validator.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class InputDialogOptions
    {
        public InputDialogOptions(string title)
        {
            Title = title;
            OkButton = MobileStrings.OK;
            CancelButton = MobileStrings.Cancel;
            DefaultInputText = "";
            Description = "";
            Validator = new Validation.Dialogs.DefaultDialogTextValidator();
        }

        public string Title { get; }
        public string OkButton { get; set; }
        public string CancelButton { get; set; }
        public string DefaultInputText { get; set; }
        public string Description { get; set; }
        public Validation.Dialogs.IDialogTextValidator Validator { get; set; }
    }
}
