using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A list bound to a collection, with an optional header row. The row layouts come from the
    /// layout's MvxItemTemplate and MvxHeaderTemplate attributes.
    /// </summary>
    [Register("mirinex.DecoratedRecyclerView")]
    public class DecoratedRecyclerView : DecoratedRecyclerViewBase
    {
        public DecoratedRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var headerTemplateId = TemplateId(attrs, "MvxHeaderTemplate");
            Adapter = new DecoratedRecyclerViewAdapter(context, headerTemplateId, headerTemplateId != 0 ? 1 : 0, this)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(TemplateId(attrs, "MvxItemTemplate"))
            };
        }

        private static int TemplateId(IAttributeSet attrs, string name) =>
            ResourceIdManager.ResolveReference(attrs?.GetAttributeValue(null, name));
    }
}
