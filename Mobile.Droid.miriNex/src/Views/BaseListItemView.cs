using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A row of a drop-down list: the layout of its template, inflated into Content, bound to one item.
    /// </summary>
    public abstract class BaseListItemView : Java.Lang.Object, IMvxBindingContextOwner
    {
        protected BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            TemplateId = templateId;
            BindingContext = new MvxAndroidBindingContext(layoutInflaterHolder, dataContext);
            Content = layoutInflaterHolder.GetLayoutInflater().Inflate(templateId, parent, false);
        }

        public IMvxBindingContext BindingContext { get; }

        public int TemplateId { get; }

        public View Content { get; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        /// <summary>Localizes the row and binds it to its item.</summary>
        public abstract void Initialize();

        public virtual void Localize()
        {
        }

        /// <summary>Called before the row gets a new item.</summary>
        public virtual void WillUseItemView(object dataContext)
        {
        }
    }
}
