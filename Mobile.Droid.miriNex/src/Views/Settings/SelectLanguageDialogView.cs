/*
 * Dialog fragment that lists languages in a recycler view and offers submit and cancel buttons
 * bound to ISelectLanguageDialogViewModel. Every row is a LanguageViewHolder that shows the
 * language name and marks it selected from the row's view model. Tapping a row hands its language
 * back to the dialog, which stores that language's position in Languages as SelectedLanguageIndex.
 * The submit button is tied to SubmitCommand through BindClickAndEnability, and cancel runs
 * CancelCommand.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>The language dialog: a row per language (a tap selects it), submit and cancel.</summary>
    public class SelectLanguageDialogView : BaseDialogFragment<ISelectLanguageDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_select_language;

        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.SelectLanguage_List);
        private Button SubmitButton => FindViewById<Button>(Resource.Id.SelectLanguage_SubmitButton);
        private Button CancelButton => FindViewById<Button>(Resource.Id.SelectLanguage_CancelButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            SubmitButton.Text = MobileStrings.OK;
            CancelButton.Text = MobileStrings.Cancel;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<ISelectLanguageDialogViewModel>, ISelectLanguageDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // On each tap the callback copies Languages into a new list and takes the language's
            // position with IndexOf. With languages A, B, C, tapping B sets index 1; a language
            // missing from the list gives -1.
            List.SetViewHolderCreator((itemView, context) => new LanguageViewHolder(itemView, context, language => DataContext.SelectedLanguageIndex = DataContext.Languages.ToList().IndexOf(language)));
            bindingSet.BindItemsSource(List, vm => vm.Languages)
                      .BindClickAndEnability(SubmitButton, vm => vm.SubmitCommand)
                      .BindClick(CancelButton, vm => vm.CancelCommand);
        }
    }

    /// <summary>A language: its name, selected while it is the chosen one; a tap chooses it.</summary>
    public class LanguageViewHolder : BaseRecyclerViewHolder<ILanguageViewModel>
    {
        /// <summary>
        /// The click handler is added once and reads DataContext at tap time, so a reused holder
        /// always reports the language it is showing at that moment.
        /// </summary>
        public LanguageViewHolder(View itemView, IMvxAndroidBindingContext context, Action<ILanguageViewModel> select) : base(itemView, context)
        {
            NameText.Click += (sender, args) => select(DataContext);
        }

        private TextView NameText => FindViewById<TextView>(Resource.Id.SelectLanguageItem_NameText);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ILanguageViewModel>, ILanguageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The name view's Selected flag only follows IsSelected; a tap changes it only through
            // the dialog's index.
            bindingSet.BindText(NameText, vm => vm.DisplayName)
                      .BindOneWay(NameText, (v, selected) => v.Selected = selected, vm => vm.IsSelected);
        }
    }
}
