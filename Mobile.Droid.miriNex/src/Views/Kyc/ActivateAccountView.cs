/*
 * Shows the KYC activation form: three sections, each with a header button that expands it, an
 * error text, and a list of property rows. Every list uses its own KycPropertyTemplateSelector,
 * which maps a property's view model type to a view type number. That number chooses the row
 * layout and the view holder, and within KycPropertyViewHolder it chooses which editor is shown
 * and bound. The final section can show a warning with accept and decline buttons, and the bottom
 * button's caption and command come from the view model. Dates are edited as text through
 * DateTextConverter.
 */
using System;
using System.Globalization;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Kyc
{
    /// <summary>
    /// Activate profile (KYC): the details, questionnaire and final sections, each opened by its header, with their
    /// properties; the final section's documents to upload; continue or activate.
    /// </summary>
    public class ActivateAccountView : BaseFullScreenFragment<IActivateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.kyc_activate_account;

        /// <summary>
        /// A shorthand for FindViewById that looks the view up again on every call.
        /// </summary>
        private T View<T>(int id) where T : View => FindViewById<T>(id);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each list gets its own selector instance, so changing ItemTemplateId on one list
            // does not affect the others.
            foreach (var id in new[] { Resource.Id.KycActivate_DetailsProperties, Resource.Id.KycActivate_QuestionnaireProperties, Resource.Id.KycActivate_FinalProperties })
            {
                View<DecoratedRecyclerView>(id).SetItemTemplateSelector(new KycPropertyTemplateSelector());
            }
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only the two inner continue buttons get fixed captions; the bottom button takes its
            // caption from ContinueOrActivateCommandText.
            View<Button>(Resource.Id.KycActivate_DetailsContinue).Text = MobileStrings.Form_Continue;
            View<Button>(Resource.Id.KycActivate_QuestionnaireContinue).Text = MobileStrings.Form_Continue;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IActivateAccountViewModel>, IActivateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var detailsProperties = View<DecoratedRecyclerView>(Resource.Id.KycActivate_DetailsProperties);
            var questionnaireProperties = View<DecoratedRecyclerView>(Resource.Id.KycActivate_QuestionnaireProperties);
            var finalProperties = View<DecoratedRecyclerView>(Resource.Id.KycActivate_FinalProperties);
            var detailsContinue = View<Button>(Resource.Id.KycActivate_DetailsContinue);
            var finalWarning = View<TextView>(Resource.Id.KycActivate_FinalWarning);
            var accept = View<Button>(Resource.Id.KycActivate_FinalAcceptWarning);
            var decline = View<Button>(Resource.Id.KycActivate_FinalDeclineWarning);
            // For each section, IsExpanded shows its property list, and for details and
            // questionnaire also its continue button. The header button toggles this through
            // ExpandCommand.
            bindingSet.BindText(View<TextView>(Resource.Id.KycActivate_Title), vm => vm.TitleText)
                      .BindText(View<Button>(Resource.Id.KycActivate_DetailsHeader), vm => vm.DetailsSectionViewModel.Title)
                      .BindClickAndEnability(View<Button>(Resource.Id.KycActivate_DetailsHeader), vm => vm.DetailsSectionViewModel.ExpandCommand)
                      .BindText(View<TextView>(Resource.Id.KycActivate_DetailsError), vm => vm.DetailsSectionViewModel.ErrorMessage)
                      .BindVisibility(detailsProperties, vm => vm.DetailsSectionViewModel.IsExpanded)
                      .BindItemsSource(detailsProperties, vm => vm.DetailsSectionViewModel.Properties)
                      .BindVisibility(detailsContinue, vm => vm.DetailsSectionViewModel.IsExpanded)
                      .BindClickAndEnability(detailsContinue, vm => vm.DetailsSectionViewModel.ContinueCommand)
                      .BindText(View<Button>(Resource.Id.KycActivate_QuestionnaireHeader), vm => vm.QuestionnaireSectionViewModel.Title)
                      .BindClickAndEnability(View<Button>(Resource.Id.KycActivate_QuestionnaireHeader), vm => vm.QuestionnaireSectionViewModel.ExpandCommand)
                      .BindText(View<TextView>(Resource.Id.KycActivate_QuestionnaireError), vm => vm.QuestionnaireSectionViewModel.ErrorMessage)
                      .BindVisibility(questionnaireProperties, vm => vm.QuestionnaireSectionViewModel.IsExpanded)
                      .BindItemsSource(questionnaireProperties, vm => ((IEditableKycSectionViewModel)vm.QuestionnaireSectionViewModel).Properties)
                      .BindVisibility(View<Button>(Resource.Id.KycActivate_QuestionnaireContinue), vm => vm.QuestionnaireSectionViewModel.IsExpanded)
                      .BindClickAndEnability(View<Button>(Resource.Id.KycActivate_QuestionnaireContinue), vm => ((IEditableKycSectionViewModel)vm.QuestionnaireSectionViewModel).ContinueCommand)
                      .BindText(View<Button>(Resource.Id.KycActivate_FinalHeader), vm => vm.FinalSectionViewModel.Title)
                      .BindClickAndEnability(View<Button>(Resource.Id.KycActivate_FinalHeader), vm => vm.FinalSectionViewModel.ExpandCommand)
                      .BindText(finalWarning, vm => vm.FinalSectionViewModel.WarningMessageContentText)
                      .BindInvertedVisibility(finalWarning, vm => vm.FinalSectionViewModel.IsWarningMessageInvisible)
                      .BindInvertedVisibility(accept, vm => vm.FinalSectionViewModel.IsWarningMessageInvisible)
                      .BindClick(accept, vm => vm.FinalSectionViewModel.AcceptWarningCommand)
                      .BindInvertedVisibility(decline, vm => vm.FinalSectionViewModel.IsWarningMessageInvisible)
                      .BindClick(decline, vm => vm.FinalSectionViewModel.DeclineWarningCommand)
                      .BindVisibility(finalProperties, vm => vm.FinalSectionViewModel.IsExpanded)
                      .BindItemsSource(finalProperties, vm => vm.FinalSectionViewModel.Properties)
                      .BindText(View<Button>(Resource.Id.KycActivate_ContinueOrActivate), vm => vm.ContinueOrActivateCommandText)
                      .BindClickAndEnability(View<Button>(Resource.Id.KycActivate_ContinueOrActivate), vm => vm.ContinueOrActivateCommand);
        }
    }

    /// <summary>A KYC property as a row of the kind it is: text, choice, yes/no, date, or the documents to upload.</summary>
    public sealed class KycPropertyTemplateSelector : IViewHolderTemplateSelector
    {
        /// <summary>
        /// Only view type 0 has a layout of its own; types 1 to 5 all use ItemTemplateId and differ
        /// only in which editor the holder shows.
        /// </summary>
        private const int DocumentUploadType = 0;

        public int ItemTemplateId { get; set; } = Resource.Layout.kyc_property_row;

        /// <summary>
        /// The first matching case wins, so an item that implements the document upload interface
        /// gets 0 even if it also implements a property interface. Anything unmatched gets 5, which
        /// shows no editor and binds only the title and the error.
        /// </summary>
        public int GetItemViewType(object forItemObject) => forItemObject switch
        {
            IKycProfileDocumentUploadViewModel => DocumentUploadType,
            IKycProfileStringPropertyViewModel => 1,
            IKycProfileListPropertyViewModel => 2,
            IKycProfileEditablePropertyViewModel<bool> => 3,
            IKycProfileDatePropertyViewModel => 4,
            _ => 5
        };

        /// <summary>
        /// A settable ItemTemplateId swaps the layout of every non-document row at once.
        /// </summary>
        public int GetItemLayoutId(int fromViewType) => fromViewType == DocumentUploadType ? Resource.Layout.kyc_document_upload_row : ItemTemplateId;

        /// <summary>
        /// The view type is handed to the property holder so it can choose its editor.
        /// </summary>
        public AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            viewType == DocumentUploadType ? new KycDocumentUploadViewHolder(itemView, context) : new KycPropertyViewHolder(itemView, context, viewType);
    }

    public sealed class KycPropertyViewHolder : BaseRecyclerViewHolder<IKycProfilePropertyViewModel>
    {
        private readonly int _viewType;

        public KycPropertyViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) : base(itemView, context)
        {
            _viewType = viewType;
            // Visibility is set once, here, because a RecyclerView reuses a holder only for items
            // of the same view type. Types 1 and 4 share the one EditText.
            EditText.Visibility = viewType == 1 || viewType == 4 ? ViewStates.Visible : ViewStates.Gone;
            SelectButton.Visibility = viewType == 2 ? ViewStates.Visible : ViewStates.Gone;
            CheckBox.Visibility = viewType == 3 ? ViewStates.Visible : ViewStates.Gone;
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.KycProperty_Title);
        private EditText EditText => FindViewById<EditText>(Resource.Id.KycProperty_EditText);
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.KycProperty_CheckBox);
        private Button SelectButton => FindViewById<Button>(Resource.Id.KycProperty_SelectButton);
        private TextView Error => FindViewById<TextView>(Resource.Id.KycProperty_Error);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfilePropertyViewModel>, IKycProfilePropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(Title, vm => vm.Title)
                      .BindText(Error, vm => vm.ErrorOrWarning);
            // Each cast matches the selector's mapping: a holder made for type n only receives
            // items that GetItemViewType mapped to n.
            switch (_viewType)
            {
                case 1:
                    bindingSet.BindProperty(EditText, v => v.Text, vm => ((IKycProfileStringPropertyViewModel)vm).Value, BindingMode.TwoWay);
                    break;
                case 2:
                    // With nothing selected, the button reads the localized Select caption;
                    // otherwise it shows the selected entry's title.
                    bindingSet.BindOneWay(SelectButton, (v, selected) => v.Text = selected?.Title ?? MobileStrings.Select, vm => ((IKycProfileListPropertyViewModel)vm).Selected)
                              .BindClickAndEnability(SelectButton, vm => ((IKycProfileListPropertyViewModel)vm).SelectCommand);
                    break;
                case 3:
                    bindingSet.BindProperty(CheckBox, v => v.Checked, vm => ((IKycProfileEditablePropertyViewModel<bool>)vm).Value, BindingMode.TwoWay);
                    break;
                case 4:
                    bindingSet.BindProperty(EditText, v => v.Text, vm => ((IKycProfileDatePropertyViewModel)vm).Value, BindingMode.TwoWay, DateTextConverter.Instance);
                    break;
            }
        }
    }

    /// <summary>A date typed as year-month-day (the plain form of the date picker).</summary>
    public sealed class DateTextConverter : ValueConverter<DateTime?, string>
    {
        public static readonly DateTextConverter Instance = new DateTextConverter();

        /// <summary>
        /// A null date shows as an empty field. Otherwise it is written as a four-digit year,
        /// two-digit month and two-digit day, with the invariant culture so the text does not
        /// follow the device's locale.
        /// </summary>
        protected override string TypedConvert(DateTime? value, object parameter) => value?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? string.Empty;

        protected override DateTime? TypedConvertBack(string value, object parameter) =>
            DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;
    }

    /// <summary>A document to upload: take a photo or pick a file, and the documents sent so far with their state.</summary>
    public sealed class KycDocumentUploadViewHolder : BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>
    {
        public KycDocumentUploadViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // The nested list of sent documents gets its row layout here, before any item is
            // bound; each row shows a document's name and state.
            TextRowViewHolder<IKycProfileSingleDocumentViewModel>.Use(Documents, item => item.Name, item => item.State);
        }

        private DecoratedRecyclerView Documents => FindViewById<DecoratedRecyclerView>(Resource.Id.KycDocumentUpload_Documents);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>, IKycProfileDocumentUploadViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.KycDocumentUpload_Title), vm => vm.Title)
                      .BindText(FindViewById<TextView>(Resource.Id.KycDocumentUpload_Description), vm => vm.Description)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.KycDocumentUpload_TakeButton), vm => vm.UploadFormViewModel.TakeDocumentCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.KycDocumentUpload_PickButton), vm => vm.UploadFormViewModel.PickDocumentCommand)
                      .BindItemsSource(Documents, vm => vm.UploadFormViewModel.Documents);
        }
    }
}
