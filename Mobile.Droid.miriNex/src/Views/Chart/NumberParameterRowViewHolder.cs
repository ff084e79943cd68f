using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// A number parameter's row (layout number_parameter_row): its name and its value in a field; the value typed there
    /// goes to the view model, whose validation error the field shows (a value out of its bounds is not applied).
    /// </summary>
    public sealed class NumberParameterRowViewHolder<T> : BaseRecyclerViewHolder<INumberParameterViewModel<T>> where T : struct
    {
        public NumberParameterRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<INumberParameterViewModel<T>>, INumberParameterViewModel<T>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var value = FindViewById<EditText>(Resource.Id.NumberParameterRow_Value);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.NumberParameterRow_Name), vm => vm.Name)
                      .BindProperty(value, v => v.Text, vm => vm.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(value, vm => vm.Value);
        }
    }
}
