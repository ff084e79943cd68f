using System;
using System.Globalization;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// A named parameter's row with its value in a field (layout number_parameter_row), such as a drawing point's price or
    /// time: the text typed there goes to the view model through the converter; where the view model validates, the field
    /// shows its error (a refused value is not applied).
    /// </summary>
    public sealed class FieldParameterRowViewHolder<TItem, TValue> : BaseRecyclerViewHolder<TItem> where TItem : INamedParameterViewModel
    {
        private readonly Expression<Func<TItem, TValue>> _value;
        private readonly IValueConverter _converter;

        public FieldParameterRowViewHolder(View itemView, IMvxAndroidBindingContext context, Expression<Func<TItem, TValue>> value, IValueConverter converter)
            : base(itemView, context)
        {
            _value = value;
            _converter = converter;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TItem>, TItem> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var field = FindViewById<EditText>(Resource.Id.NumberParameterRow_Value);
            var name = ((MemberExpression)_value.Body).Member.Name;
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.NumberParameterRow_Name), vm => vm.Name)
                      .BindProperty(field, v => v.Text, _value, BindingMode.TwoWay, _converter);
            if (typeof(IViewModelWithValidation).IsAssignableFrom(typeof(TItem)))
            {
                bindingSet.BindOneWay(field, (v, errors) => v.Error = string.IsNullOrEmpty(errors?[name]) ? null : errors[name], vm => ((IViewModelWithValidation)vm).Errors);
            }
        }
    }

    /// <summary>A time typed as year-month-day hour:minute; other text is not applied.</summary>
    public sealed class DateTimeTextConverter : IValueConverter
    {
        public static readonly DateTimeTextConverter Instance = new DateTimeTextConverter();

        private const string Format = "yyyy-MM-dd HH:mm";

        public object Convert(object value, object parameter) => (value as DateTime?)?.ToString(Format, CultureInfo.InvariantCulture) ?? string.Empty;

        public object ConvertBack(object value, object parameter) =>
            DateTime.TryParseExact(value as string, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var time) ? time : BindingConstant.DoNothing;
    }
}
