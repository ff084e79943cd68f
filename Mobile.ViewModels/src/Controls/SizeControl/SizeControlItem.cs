/*
 * Holds one selectable size entry: the number shown to the user, the domain Size it stands for,
 * and a disabled flag that, unlike the other two, can change after creation through SetIsDisabled.
 */
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Controls.SizeControl
{
  public class SizeControlItem
  {
    public SizeControlItem(decimal displayValue,
                           Size size,
                           bool isDisabled = false)
    {
      DisplayValue = displayValue;
      Size = size;
      IsDisabled = isDisabled;
    }

    public decimal DisplayValue { get; }

    public Size Size { get; }

    public bool IsDisabled { get; private set; }

    public void SetIsDisabled(bool isDisabled)
    {
      IsDisabled = isDisabled;
    }
  }
}
