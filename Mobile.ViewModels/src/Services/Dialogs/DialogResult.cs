/*
 * Success-or-failure outcome of a dialog that can carry a typed value, with static factories for
 * both forms.
 */
using System;

using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class DialogResult<T> : DialogResult
    {
        public DialogResult(bool success, T value = default) : base(success)
        {
            Value = value;
        }

        public T Value { get; }

        /// <summary>
        /// True only on success with an equal value. For example, Success(true).SucceededWith(true)
        /// is true, but Fail&lt;bool&gt;().SucceededWith(false) is false even though the stored
        /// default is false.
        /// </summary>
        public bool SucceededWith(T value)
        {
            if (IsSuccess)
            {
                return Value.Equals(value);
            }

            return false;
        }
    }

    public class DialogResult
    {
        public DialogResult(bool success)
        {
            IsSuccess = success;
        }

        public bool IsSuccess { get; }

        public static DialogResult<T> Success<T>(T value)
        {
            return new DialogResult<T>(true, value);
        }

        /// <summary>
        /// Carries default(T), which SucceededWith ignores because IsSuccess is false.
        /// </summary>
        public static DialogResult<T> Fail<T>()
        {
            return new DialogResult<T>(false, default);
        }

        public static DialogResult Success()
        {
            return new DialogResult(true);
        }

        public static DialogResult Fail()
        {
            return new DialogResult(false);
        }
    }
}
