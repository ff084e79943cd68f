// Stand-in for the Material Components API: MaterialButton, MaterialCheckBox, TextInputLayout, TextInputEditText
// and TabLayout; MaterialColors reads a colour attribute from the app theme's style items.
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
    public class TabLayout : global::Android.Widget.FrameLayout
    {
        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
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
