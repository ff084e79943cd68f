using System;
using System.Linq.Expressions;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Dialogs;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Shows a form's validation errors on its inputs through Android's TextView.Error (the field's error mark and
    /// message; null clears it). In a view's CreateBindings, beside the field's text binding:
    /// <c>bindingSet.BindError(EmailEditText, vm => vm.Email)</c> for a view model with validation (the message its
    /// validator holds in Errors under that property's name), or
    /// <c>bindingSet.BindError(EmailEditText, vm => vm.Email, validator)</c> for a dialog's text validator, which
    /// judges the value itself. The message goes as soon as the value is mended.
    /// </summary>
    public static class ErrorBindingExtensions
    {
        public static BindingDescriptionSet<TOwner, TSource> BindError<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            TextView view, Expression<Func<TSource, TValue>> property)
            where TOwner : class, IMvxBindingContextOwner where TSource : IViewModelWithValidation
        {
            var propertyName = ((MemberExpression)property.Body).Member.Name;
            return set.BindOneWay(view, (v, errors) => v.Error = NullIfEmpty(errors?[propertyName]), vm => vm.Errors);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindError<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            TextView view, Expression<Func<TSource, string>> value, IDialogTextValidator validator)
            where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindOneWay(view, (v, text) => v.Error = NullIfEmpty(validator.GetErrorMessage(text)), value);
        }

        private static string NullIfEmpty(string error) => string.IsNullOrEmpty(error) ? null : error;
    }
}
