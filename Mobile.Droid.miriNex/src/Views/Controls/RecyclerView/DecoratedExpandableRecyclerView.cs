using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A tree shown as a list: the bound expandable collection holds the groups and the items of the
    /// expanded groups in order, and changes when a group opens or closes. The rows come from the
    /// template selector set on it.
    /// </summary>
    [Register("mirinex.DecoratedExpandableRecyclerView")]
    public class DecoratedExpandableRecyclerView : DecoratedRecyclerViewBase
    {
        public DecoratedExpandableRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Adapter = new DecoratedRecyclerViewAdapter(context, 0, 0, this);
        }
    }
}
