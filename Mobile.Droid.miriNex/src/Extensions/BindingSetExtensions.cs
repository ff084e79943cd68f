/*
 * Extension methods that wire Android views to view model values and return the same set, so calls
 * chain. In a one-way binding, an expression picks the source value and a lambda pushes it into
 * the view, sometimes through a converter. Clicks go either through the set's event binding or
 * through Click handlers added here, which run whatever command the latest bound value holds. Two
 * private helpers adapt views for bindings: CheckedState gives a compound button a property with
 * its own change event, and CommandEnability follows a command's CanExecute.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Core.Tools.System;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>The Android views' bindings, built on the binding set's one-way, property and event bindings.</summary>
    public static class BindingSetExtensions
    {
        /// <summary>
        /// The largest gap, in milliseconds, between two clicks that still counts as a double
        /// click. The test is a strict greater-than, so a gap of exactly 300 counts.
        /// </summary>
        private const long DoubleClickMilliseconds = 300;

        public static BindingDescriptionSet<TOwner, TSource> BindText<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            TextView view, Expression<Func<TSource, string>> text) where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindOneWay(view, (v, value) => v.Text = value, text);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindText<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            TextView view, Expression<Func<TSource, TValue>> value, IValueConverter toText) where TOwner : class, IMvxBindingContextOwner
        {
            // The converter gets no parameter, and its result is cast to string. It must return a
            // string or null, or the update throws InvalidCastException.
            return set.BindOneWay(view, (v, x) => v.Text = (string)toText.Convert(x, null), value);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindVisibility<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, TValue>> visible, IValueConverter converter = null) where TOwner : class, IMvxBindingContextOwner
        {
            // Without a converter, ToVisibility maps the raw value; with one, it maps the
            // converter's output. So a converter may return a bool, a ViewStates or any other
            // object.
            return set.BindOneWay(view, (v, value) => v.Visibility = ToVisibility(converter == null ? value : converter.Convert(value, null)), visible);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindInvertedVisibility<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, bool>> hidden) where TOwner : class, IMvxBindingContextOwner
        {
            // True hides the view with Gone, which also gives up its layout space; false shows it.
            return set.BindOneWay(view, (v, value) => v.Visibility = value ? ViewStates.Gone : ViewStates.Visible, hidden);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindClick<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, IMobileCommand>> command) where TOwner : class, IMvxBindingContextOwner
        {
            // The Click event is bound by name to the command. Unlike BindClickAndEnability, this
            // leaves the view's Enabled untouched.
            set.Bind(view).For(nameof(View.Click)).To(command);
            return set;
        }

        public static BindingDescriptionSet<TOwner, TSource> BindLongClick<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, IMobileCommand>> command) where TOwner : class, IMvxBindingContextOwner
        {
            // Same shape as BindClick, for the long-click event; Enabled is not changed here
            // either.
            set.Bind(view).For(nameof(View.LongClick)).To(command);
            return set;
        }

        /// <summary>Two clicks within DoubleClickMilliseconds run the command.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindDoubleClick<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, IMobileCommand>> command) where TOwner : class, IMvxBindingContextOwner
        {
            // Holds the latest command from the binding. The Click handler reads it at click time,
            // so a swapped command takes effect on the next double click.
            IMobileCommand current = null;
            // Half of long.MinValue marks "no first click pending". Subtracting it from the
            // current tick count stays far above 300 without overflowing, so the next click always
            // starts a new pair.
            var lastClick = long.MinValue / 2;
            view.Click += (sender, args) =>
            {
                var now = Environment.TickCount64;
                // Trace: clicks at 1000 and 1200 ms. The first stores 1000 and returns; the second
                // sees a gap of 200, resets the marker and runs the command. A third click at 1250
                // starts a new pair, so three quick clicks run the command once.
                if (now - lastClick > DoubleClickMilliseconds)
                {
                    lastClick = now;
                    return;
                }

                lastClick = long.MinValue / 2;
                // A null command, or one that cannot run, makes the double click do nothing,
                // without error.
                if (current != null && current.CanExecute())
                {
                    current.Execute();
                }
            };
            // The command reaches the Click handler only through this one-way binding into
            // current. The handler itself stays attached for the view's whole life.
            return set.BindOneWayNullifyOnDispose(view, (v, value) => current = value, command);
        }

        /// <summary>A click runs the command; the view is enabled while the command can run.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindClickAndEnability<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, IMobileCommand>> command) where TOwner : class, IMvxBindingContextOwner
        {
            // One tracker per view. It keeps the current command and moves its CanExecuteChanged
            // subscription whenever the command changes.
            var enability = new CommandEnability(view);
            // Two bindings on the same command expression: the event binding runs the command on
            // click, and a second binding on the tracker drives Enabled.
            return set.BindClick(view, command)
                      .BindOneWayNullifyOnDispose(enability, (e, value) => e.SetCommand(value), command);
        }

        /// <summary>A click runs the command that the bound value gives (none for a null value); the view is enabled while it can run.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindClickAndEnability<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, TValue>> value, Func<TValue, IMobileCommand> command) where TOwner : class, IMvxBindingContextOwner where TValue : class
        {
            var enability = new CommandEnability(view);
            // Clicks and Enabled share one command, built by a single call to the mapping per
            // value change, so they always agree. A null value maps to no command, which disables
            // the view.
            IMobileCommand current = null;
            // Here the click is handled directly, and CanExecute is checked again at click time.
            view.Click += (sender, args) =>
            {
                if (current != null && current.CanExecute())
                {
                    current.Execute();
                }
            };
            return set.BindOneWayNullifyOnDispose(enability, (e, x) => e.SetCommand(current = x == null ? null : command(x)), value);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindChecked<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            CompoundButton view, Expression<Func<TSource, bool>> isChecked) where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindProperty(view, v => v.Checked, isChecked);
        }

        /// <summary>The tick and the view model's value follow each other: a tap on the box changes the value
        /// (through the converter, when the value is not a bool).</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindCheckedTwoWay<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            CompoundButton view, Expression<Func<TSource, TValue>> isChecked, IValueConverter converter = null, object converterParameter = null)
            where TOwner : class, IMvxBindingContextOwner
        {
            // The wrapper gives the binding a plain Checked property with a matching change event.
            // Because the mode is TwoWay, a converter must work in both directions.
            return set.BindProperty(new CheckedState(view), v => v.Checked, isChecked, BindingMode.TwoWay, converter, converterParameter);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindTrueToBold<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            TextView view, Expression<Func<TSource, bool>> bold) where TOwner : class, IMvxBindingContextOwner
        {
            // Typeface.Default replaces any font family the view had, in both the bold and the
            // normal case.
            return set.BindOneWay(view, (v, value) => v.SetTypeface(Typeface.Default, value ? TypefaceStyle.Bold : TypefaceStyle.Normal), bold);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindBackgroundToArgb<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            View view, Expression<Func<TSource, Argb>> argb) where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindOneWay(view, (v, value) => v.SetBackgroundColor(value.ToAndroidColor()), argb);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindDrawableId<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            ImageView view, Expression<Func<TSource, TValue>> value, Func<TValue, int> drawableId) where TOwner : class, IMvxBindingContextOwner
        {
            // The mapping turns the value into a drawable resource id and runs on every value
            // change.
            return set.BindOneWay(view, (v, x) => v.SetImageResource(drawableId(x)), value);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindUrl<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            Android.Webkit.WebView view, Expression<Func<TSource, string>> url) where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindOneWay(view, (v, value) =>
            {
                // A null or empty URL loads nothing, so the page already shown stays in place.
                if (!string.IsNullOrEmpty(value))
                {
                    v.LoadUrl(value);
                }
            }, url);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindItemsSource<TOwner, TSource, TItems>(this BindingDescriptionSet<TOwner, TSource> set,
            DecoratedRecyclerViewBase view, Expression<Func<TSource, TItems>> items) where TOwner : class, IMvxBindingContextOwner where TItems : IEnumerable
        {
            return set.BindOneWayNullifyOnDispose(view, (v, value) => v.ItemsSource = value, items);
        }

        /// <summary>The tree lists its groups and, under each expanded group, its items.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindExpandableItemsSource<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            DecoratedExpandableRecyclerView view, Expression<Func<TSource, IExpandableCollectionAdapter>> items) where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindOneWayNullifyOnDispose(view, (v, value) => v.ItemsSource = value, items);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindHeaderContext<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            DecoratedRecyclerViewBase view, Expression<Func<TSource, TValue>> headerContext) where TOwner : class, IMvxBindingContextOwner
        {
            return set.BindOneWayNullifyOnDispose(view, (v, value) => v.HeaderDataContext = value, headerContext);
        }

        /// <summary>The combo box lists the items and keeps its selection and the view model's in step.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindComboBox<TOwner, TSource, TItems, TSelected>(this BindingDescriptionSet<TOwner, TSource> set,
            ComboBoxWithMultipleLayouts view, Expression<Func<TSource, TItems>> items, Expression<Func<TSource, TSelected>> selectedItem)
            where TOwner : class, IMvxBindingContextOwner where TItems : IEnumerable
        {
            // Items flow one way only. SelectedItem flows both ways, so a pick in the box is
            // written back to the view model.
            return set.BindOneWayNullifyOnDispose(view, (v, value) => v.ItemsSource = value, items)
                      .BindProperty(view, v => v.SelectedItem, selectedItem, BindingMode.TwoWay);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindImageTintFromColor<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            ImageView view, Expression<Func<TSource, TValue>> color, IValueConverter toColor) where TOwner : class, IMvxBindingContextOwner
        {
            // The converter must return an Android.Graphics.Color; any other result throws
            // InvalidCastException.
            return set.BindOneWay(view, (v, value) => v.ImageTintList = ColorStateList.ValueOf((Color)toColor.Convert(value, null)), color);
        }

        public static BindingDescriptionSet<TOwner, TSource> BindImageResourceFromId<TOwner, TSource, TValue>(this BindingDescriptionSet<TOwner, TSource> set,
            ImageView view, Expression<Func<TSource, TValue>> value, IValueConverter toDrawableId) where TOwner : class, IMvxBindingContextOwner
        {
            // The converter must return a boxed int resource id; other results throw
            // InvalidCastException.
            return set.BindOneWay(view, (v, x) => v.SetImageResource((int)toDrawableId.Convert(x, null)), value);
        }

        /// <summary>The field's text and the view model's text follow each other.</summary>
        public static BindingDescriptionSet<TOwner, TSource> BindTextInputLayout<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set,
            TextInputLayout view, Expression<Func<TSource, string>> text) where TOwner : class, IMvxBindingContextOwner
        {
            // EditText is read once, when this method runs, so the layout must already contain its
            // field at that point.
            return set.BindProperty(view.EditText, v => v.Text, text, BindingMode.TwoWay);
        }

        /// <summary>
        /// Examples: ViewStates.Invisible passes through unchanged; true gives Visible and false
        /// gives Gone; a string, or even a boxed 0, gives Visible; null gives Gone.
        /// </summary>
        private static ViewStates ToVisibility(object value)
        {
            switch (value)
            {
                case ViewStates states:
                    return states;
                case bool visible:
                    return visible ? ViewStates.Visible : ViewStates.Gone;
                default:
                    return value != null ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>A compound button's tick with the change event a two-way binding listens to (CheckedChanged).</summary>
        private sealed class CheckedState
        {
            private readonly CompoundButton _view;

            public CheckedState(CompoundButton view)
            {
                _view = view;
                // Every change of the tick is forwarded as CheckedChanged with empty arguments,
                // whether the user or code made it.
                _view.CheckedChange += (sender, args) => CheckedChanged?.Invoke(this, EventArgs.Empty);
            }

            public event EventHandler CheckedChanged;

            public bool Checked
            {
                get => _view.Checked;
                set => _view.Checked = value;
            }
        }

        /// <summary>Keeps a view's Enabled in step with its command's CanExecute.</summary>
        private sealed class CommandEnability
        {
            private readonly View _view;
            /// <summary>
            /// The command whose CanExecuteChanged is subscribed. Null keeps the view disabled.
            /// </summary>
            private IMobileCommand _command;

            public CommandEnability(View view)
            {
                _view = view;
            }

            public void SetCommand(IMobileCommand command)
            {
                // Unsubscribing the old command first stops it from toggling the view after it has
                // been replaced.
                if (_command != null)
                {
                    _command.CanExecuteChanged -= OnCanExecuteChanged;
                }

                _command = command;
                if (_command != null)
                {
                    _command.CanExecuteChanged += OnCanExecuteChanged;
                }

                // Enabled is set at once, so the view matches the new command without waiting for
                // its next change event.
                OnCanExecuteChanged(this, EventArgs.Empty);
            }

            private void OnCanExecuteChanged(object sender, EventArgs e)
            {
                // No command disables the view.
                _view.Enabled = _command != null && _command.CanExecute();
            }
        }
    }
}
