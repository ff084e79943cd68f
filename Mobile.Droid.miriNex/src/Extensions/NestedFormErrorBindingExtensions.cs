using System;
using System.Linq.Expressions;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// BindError (ErrorBindingExtensions) for a form that the bound view model holds, such as a tab's demo deposit form:
    /// <c>bindingSet.BindError(AmountEditText, vm => vm.DepositDemoViewModel, form => form.Amount)</c>.
    /// </summary>
    public static class NestedFormErrorBindingExtensions
    {
        public static BindingDescriptionSet<TOwner, TSource> BindError<TOwner, TSource, TForm, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            TextView view, Expression<Func<TSource, TForm>> form, Expression<Func<TForm, TValue>> property)
            where TOwner : class, IMvxBindingContextOwner where TForm : IViewModelWithValidation
        {
            var propertyName = ((MemberExpression)property.Body).Member.Name;
            var errors = Expression.Lambda<Func<TSource, IErrors>>(Expression.Property(Expression.Convert(form.Body, typeof(IViewModelWithValidation)), nameof(IViewModelWithValidation.Errors)), form.Parameters);
            return set.BindOneWay(view, (v, value) => v.Error = string.IsNullOrEmpty(value?[propertyName]) ? null : value[propertyName], errors);
        }
    }
}
