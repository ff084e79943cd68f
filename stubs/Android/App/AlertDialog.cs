// Stand-in for the Android API: Android.App.Dialog and AlertDialog (with its Builder), and the click arguments of
// Android.Content. A shown dialog is a plain view group (title, message, items, custom view, buttons) laid over
// the window of the activity on top, so the host's runner shows it and taps its items and buttons; the back key
// cancels the top one.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class DialogMultiChoiceClickEventArgs : DialogClickEventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked) : base(which)
        {
            IsChecked = isChecked;
        }

        public bool IsChecked { get; }
    }

    public static class DialogButtonType
    {
        public const int Positive = -1;
        public const int Negative = -2;
    }
}

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        private static readonly List<Dialog> _showing = new List<Dialog>();
        private View _shownView;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public bool IsShowing => _shownView != null;

        /// <summary>Whether the back key cancels the dialog (Android's setCancelable).</summary>
        internal bool Cancelable { get; set; } = true;

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        /// <summary>The views the dialog shows; built when it is first shown.</summary>
        protected virtual View CreateView() => new LinearLayout(Context);

        public virtual void Show()
        {
            if (_shownView != null || !(ActivityThread.Top?.Window.DecorView is ViewGroup window))
            {
                return;
            }

            _shownView = CreateView();
            window.AddView(_shownView);
            _showing.Add(this);
        }

        /// <summary>
        /// The back key while dialogs show over the activity on top: as on Android, the last one shown takes it and is
        /// cancelled if it is cancelable (else the key is spent); false when none shows there.
        /// </summary>
        internal static bool TakeBack(Activity top)
        {
            var dialog = _showing.LastOrDefault(d => d._shownView.RootView == top?.Window.DecorView);
            if (dialog?.Cancelable == true)
            {
                dialog.Cancel();
            }

            return dialog != null;
        }

        public virtual void Dismiss()
        {
            if (_shownView == null)
            {
                return;
            }

            (_shownView.Parent as ViewGroup)?.RemoveView(_shownView);
            _shownView = null;
            _showing.Remove(this);
            // The dismiss event runs at once, inside Dismiss, unlike Android, which posts the
            // dismiss listener's message to the main thread's queue to run later.
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            // The cancel event runs at once and runs on every call, even when the dialog is not
            // showing. Android posts it to the main thread's queue and sends it only once per
            // dialog.
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly Builder _builder;

        private AlertDialog(Builder builder) : base(builder.Context)
        {
            _builder = builder;
            Cancelable = builder.Cancelable;
        }

        protected override View CreateView()
        {
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            AddText(root, _builder.Title);
            AddText(root, _builder.Message);
            for (var i = 0; i < (_builder.Items?.Length ?? 0); i++)
            {
                root.AddView(CreateItem(i));
            }

            if (_builder.View != null)
            {
                (_builder.View.Parent as ViewGroup)?.RemoveView(_builder.View);
                root.AddView(_builder.View);
            }

            AddButton(root, _builder.PositiveText, _builder.PositiveHandler, DialogButtonType.Positive);
            AddButton(root, _builder.NegativeText, _builder.NegativeHandler, DialogButtonType.Negative);
            return root;
        }

        private View CreateItem(int which)
        {
            var text = _builder.Items[which];
            switch (_builder.ItemsKind)
            {
                case ItemsKind.MultiChoice:
                    var checkBox = new CheckBox(Context) { Text = text, Checked = _builder.CheckedItems?[which] == true };
                    // The CheckedItems array given to the builder is never updated when a box is
                    // ticked. On Android, the dialog writes each item's new state back into that
                    // array.
                    checkBox.CheckedChange += (s, e) => _builder.MultiChoiceHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(which, e.IsChecked));
                    return checkBox;
                case ItemsKind.SingleChoice:
                    var radio = new RadioButton(Context) { Text = text, Checked = which == _builder.CheckedItem };
                    radio.Click += (s, e) => _builder.ItemHandler?.Invoke(this, new DialogClickEventArgs(which));
                    return radio;
                default:
                    var item = new TextView(Context) { Text = text };
                    item.Click += (s, e) =>
                    {
                        _builder.ItemHandler?.Invoke(this, new DialogClickEventArgs(which));
                        Dismiss();
                    };
                    return item;
            }
        }

        private void AddText(ViewGroup root, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                root.AddView(new TextView(Context) { Text = text });
            }
        }

        /// <summary>As on Android, a button runs its handler and then closes the dialog.</summary>
        private void AddButton(ViewGroup root, string text, EventHandler<DialogClickEventArgs> handler, int which)
        {
            // Only a null text leaves the button out, so an empty text still gives a button.
            // Android hides a button whose text is empty.
            if (text == null)
            {
                return;
            }

            var button = new Button(Context) { Text = text };
            button.Click += (s, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(which));
                Dismiss();
            };
            root.AddView(button);
        }

        internal enum ItemsKind
        {
            Plain,
            SingleChoice,
            MultiChoice
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
                Context = context;
            }

            public Context Context { get; }

            internal string Title { get; private set; }

            internal string Message { get; private set; }

            internal View View { get; private set; }

            internal string[] Items { get; private set; }

            internal ItemsKind ItemsKind { get; private set; }

            internal int CheckedItem { get; private set; } = -1;

            internal bool[] CheckedItems { get; private set; }

            internal EventHandler<DialogClickEventArgs> ItemHandler { get; private set; }

            internal EventHandler<DialogMultiChoiceClickEventArgs> MultiChoiceHandler { get; private set; }

            internal string PositiveText { get; private set; }

            internal EventHandler<DialogClickEventArgs> PositiveHandler { get; private set; }

            internal string NegativeText { get; private set; }

            internal EventHandler<DialogClickEventArgs> NegativeHandler { get; private set; }

            public bool Cancelable { get; private set; } = true;

            public Builder SetTitle(string title) => Set(() => Title = title);

            public Builder SetMessage(string message) => Set(() => Message = message);

            public Builder SetView(View view) => Set(() => View = view);

            public Builder SetCancelable(bool cancelable) => Set(() => Cancelable = cancelable);

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) =>
                Set(() => (Items, ItemsKind, ItemHandler) = (items, ItemsKind.Plain, handler));

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) =>
                Set(() => (Items, ItemsKind, CheckedItem, ItemHandler) = (items, ItemsKind.SingleChoice, checkedItem, handler));

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler) =>
                Set(() => (Items, ItemsKind, CheckedItems, MultiChoiceHandler) = (items, ItemsKind.MultiChoice, checkedItems, handler));

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) =>
                Set(() => (PositiveText, PositiveHandler) = (text, handler));

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) =>
                Set(() => (NegativeText, NegativeHandler) = (text, handler));

            public AlertDialog Create() => new AlertDialog(this);

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            private Builder Set(Action set)
            {
                set();
                return this;
            }
        }
    }
}
