using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// The app's combo box. Its drop-down rows and selected item use the layouts of the element's
    /// MvxItemTemplate and selectedTemplate attributes.
    /// </summary>
    [Register("mirinex.ComboBox")]
    public class ComboBox : ComboBoxWithMultipleLayouts
    {
        public ComboBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var itemTemplateId = ResourceIdManager.ResolveReference(attrs?.GetAttributeValue(null, "MvxItemTemplate"));
            var selectedTemplateId = ResourceIdManager.ResolveReference(attrs?.GetAttributeValue(null, "selectedTemplate"));
            ItemTemplateSelector = new ComboBoxTemplateSelector
            {
                DropDownItemLayoutId = itemTemplateId,
                SelectedItemLayoutId = selectedTemplateId != 0 ? selectedTemplateId : itemTemplateId
            };
        }
    }
}
