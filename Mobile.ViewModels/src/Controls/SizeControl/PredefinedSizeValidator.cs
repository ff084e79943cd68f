/*
 * Checks a predefined size against injected constraints. The value must lie within Min and Max
 * inclusive and be an exact multiple of Step; with step 1000, 5000 passes and 5500 fails.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl
{
  [Export(typeof(IPredefinedSizeValidator), InstanceKind.PerRequest)]
  public class PredefinedSizeValidator : IPredefinedSizeValidator
  {
    private readonly ISizeConstraints _constraints;

    public PredefinedSizeValidator(ISizeConstraints constraints)
    {
      _constraints = constraints;
    }

    public bool IsValid(decimal value)
    {
      return _constraints.Min <= value && _constraints.Max >= value && value % _constraints.Step == 0;
    }
  }
}
