// Stand-in for the Material Components API: MaterialButton, MaterialCheckBox, TextInputLayout, TextInputEditText
// and TabLayout (its tabs are tappable child views); MaterialColors reads a colour attribute from the app theme's style items.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.Button
{
    public class MaterialButton : global::Android.Widget.Button
    {
        public MaterialButton(Context context) : base(context)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.CheckBox
{
    public class MaterialCheckBox : global::Android.Widget.CheckBox
    {
        public MaterialCheckBox(Context context) : base(context)
        {
        }

        public MaterialCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public const int StateUnchecked = 0;
        public const int StateChecked = 1;
        public const int StateIndeterminate = 2;

        private bool _indeterminate;

        /// <summary>Checked, unchecked or indeterminate (neither); setting it sets <see cref="CompoundButton.Checked"/>.</summary>
        public int CheckedState
        {
            get => _indeterminate ? StateIndeterminate : Checked ? StateChecked : StateUnchecked;
            set
            {
                _indeterminate = value == StateIndeterminate;
                Checked = value == StateChecked;
            }
        }

        public override bool Checked
        {
            get => base.Checked;
            set
            {
                _indeterminate = false;
                base.Checked = value;
            }
        }
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The first edit text among its children.</summary>
        public EditText EditText
        {
            get
            {
                // Any number of edit texts may be added and the first child one wins; Material's
                // TextInputLayout accepts only one and throws IllegalArgumentException on a
                // second.
                for (var i = 0; i < ChildCount; i++)
                {
                    if (GetChildAt(i) is EditText editText)
                    {
                        return editText;
                    }
                }

                return null;
            }
        }

        public string Hint { get; set; }

        public string Error { get; set; }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.TabLayout
{
    /// <summary>A row of tabs, each shown as a tappable <see cref="TabView"/> child; one is selected at a time.</summary>
    [global::Android.Runtime.Register("com/google/android/material/tabs/TabLayout")]
    public class TabLayout : global::Android.Widget.LinearLayout
    {
        private readonly System.Collections.Generic.List<Tab> _tabs = new System.Collections.Generic.List<Tab>();
        private Tab _selected;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event System.EventHandler<TabSelectedEventArgs> TabSelected;

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition => _selected?.Position ?? -1;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public void AddTab(Tab tab) => AddTab(tab, _tabs.Count == 0);

        /// <summary>Adds the tab at the end; the first tab added is selected, as on Android.</summary>
        public void AddTab(Tab tab, bool setSelected)
        {
            _tabs.Add(tab);
            AddView(tab.View);
            if (setSelected)
            {
                SelectTab(tab);
            }
        }

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            _selected = null;
            RemoveAllViews();
        }

        public void SelectTab(Tab tab)
        {
            // Selecting the tab that is already selected returns without any event; Material's
            // TabLayout reports that to its listeners as a reselection.
            if (_selected == tab)
            {
                return;
            }

            _selected = tab;
            foreach (var each in _tabs)
            {
                each.View.Selected = each == tab;
            }

            if (tab != null)
            {
                TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
            }
        }

        public class Tab : Java.Lang.Object
        {
            private readonly TabLayout _parent;

            internal Tab(TabLayout parent)
            {
                _parent = parent;
                View = new TabView(parent.Context, this);
                View.Click += (sender, args) => Select();
            }

            public TabView View { get; }

            /// <summary>The badge drawn over the tab, or null while it has none.</summary>
            public global::Google.Android.Material.Badge.BadgeDrawable Badge { get; private set; }

            public global::Google.Android.Material.Badge.BadgeDrawable OrCreateBadge => Badge ??= new global::Google.Android.Material.Badge.BadgeDrawable();

            public void RemoveBadge() => Badge = null;

            public string Text => View.Text;

            public int Position => _parent._tabs.IndexOf(this);

            public bool IsSelected => _parent._selected == this;

            public Tab SetText(string text)
            {
                View.Text = text;
                return this;
            }

            public void Select() => _parent.SelectTab(this);
        }

        public class TabView : global::Android.Widget.TextView
        {
            public TabView(Context context, Tab tab) : base(context)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }

        public class TabSelectedEventArgs : System.EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }
    }
}

namespace Google.Android.Material.Badge
{
    /// <summary>A badge over a view (a tab's): its text.</summary>
    public class BadgeDrawable : Java.Lang.Object
    {
        public string Text { get; set; }
    }
}

namespace Google.Android.Material.Color
{
    public static class MaterialColors
    {
        /// <summary>The ARGB colour the theme sets for the attribute; throws when the theme has none.</summary>
        public static int GetColor(global::Android.Views.View view, int colorAttributeResId) =>
            view.Resources.GetThemeColor(colorAttributeResId);
    }
}
