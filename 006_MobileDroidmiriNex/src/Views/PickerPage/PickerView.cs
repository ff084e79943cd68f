using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.PickerPage;

namespace Mobile.Droid.miriNex.Views.PickerPage
{
    /// <summary>A list to choose from (a KYC answer, a country): a tap on a row selects it, apply takes the selection.</summary>
    public class PickerView : BaseFullScreenFragment<IPickerViewModel>
    {
        protected override int LayoutId => Resource.Layout.picker_page;

        private TextView Title => FindViewById<TextView>(Resource.Id.PickerPage_Title);
        private DecoratedRecyclerView Items => FindViewById<DecoratedRecyclerView>(Resource.Id.PickerPage_Items);
        private Button ApplyButton => FindViewById<Button>(Resource.Id.PickerPage_ApplyButton);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            Items.SetItemTemplateSelector(new MvxDefaultTemplateSelector(Resource.Layout.text_row));
            Items.SetViewHolderCreator((view, context) => new PickerItemViewHolder(view, context, this));
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPickerViewModel>, IPickerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(Title, vm => vm.Title)
                      .BindItemsSource(Items, vm => vm.ItemsSource)
                      .BindClickAndEnability(ApplyButton, vm => vm.ApplyCommand);
        }

        /// <summary>A choice: its title, and a button that selects it (and, in a single choice, applies it).</summary>
        private sealed class PickerItemViewHolder : BaseRecyclerViewHolder<object>
        {
            private readonly PickerView _picker;

            public PickerItemViewHolder(View itemView, IMvxAndroidBindingContext context, PickerView picker) : base(itemView, context)
            {
                _picker = picker;
                FindViewById<TextView>(Resource.Id.TextRow_Value).Visibility = ViewStates.Gone;
                var button = FindViewById<Button>(Resource.Id.TextRow_Button);
                button.Text = "Choose";
                button.Click += (sender, args) => Choose();
            }

            protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<object>, object> bindingSet)
            {
                base.CreateBindings(view, bindingSet);
                bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.TextRow_Title), (v, item) => v.Text = (item as IListOptionViewModel)?.Title ?? item?.ToString(), vm => vm);
            }

            private void Choose()
            {
                var picker = _picker.DataContext;
                picker.SelectedItem = DataContext;
                if (!picker.IsMultipleChoice && picker.ApplyCommand.CanExecute())
                {
                    picker.ApplyCommand.Execute();
                }
            }
        }
    }
}
