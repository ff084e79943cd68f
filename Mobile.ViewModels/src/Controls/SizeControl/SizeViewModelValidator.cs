/*
 * Validates the Value of whichever size editor is current. It registers one rule for that
 * property, which forwards the value and the editor's constraints to ISizeValidator; a null result
 * means no error.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
  [Export(typeof(ISizeViewModelValidator))]
  public class SizeViewModelValidator : MobileValidatorBase<ISizeValuesViewModel>, ISizeViewModelValidator
  {
    private readonly ISizeValidator _sizeValidator;

    public SizeViewModelValidator(ISizeValidator sizeValidator)
    {
      _sizeValidator = sizeValidator;
      AddRule(nameof(ISizeValuesViewModel.Value), ValidateValue);
    }

    private string ValidateValue(ISizeValuesViewModel viewModel)
    {
      return _sizeValidator.Validate(viewModel.Value, viewModel.Constraints);
    }
  }
}
