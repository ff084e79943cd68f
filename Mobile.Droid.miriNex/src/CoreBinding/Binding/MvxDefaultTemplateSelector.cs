/*
 * Defines how a list item picks a view type and a layout id, plus a default selector for lists
 * whose items all share one layout.
 */
namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    /// <summary>Chooses an item's layout by its view type.</summary>
    public interface IMvxTemplateSelector
    {
        int ItemTemplateId { get; set; }

        int GetItemViewType(object forItemObject);

        int GetItemLayoutId(int fromViewType);
    }

    /// <summary>One layout for every item.</summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            ItemTemplateId = itemTemplateId;
        }

        /// <summary>
        /// This is settable, so a new template id applies to every layout id asked for afterwards.
        /// </summary>
        public int ItemTemplateId { get; set; }

        /// <summary>
        /// Every item, null included, gets view type 0, so GetItemLayoutId always receives 0 and
        /// returns ItemTemplateId whatever it is passed.
        /// </summary>
        public int GetItemViewType(object forItemObject) => 0;

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;
    }
}
