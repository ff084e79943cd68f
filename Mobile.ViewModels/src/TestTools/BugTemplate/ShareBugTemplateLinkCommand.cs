/*
 * Command that, when executed on the main thread, builds a bug template link and passes it to the
 * share service.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.BugTemplate
{
	[Export(InstanceKind.ReusableSingle, typeof(IShareBugTemplateLinkCommand))]
	public class ShareBugTemplateLinkCommand : MobileCommandBase, IShareBugTemplateLinkCommand
	{
		readonly IBugTemplateLinkService _bugTemplateLinkService;
		readonly IShareLinkService _shareLinkService;


		public ShareBugTemplateLinkCommand(IShareLinkService shareLinkService,
											   IBugTemplateLinkService bugTemplateLinkService)
			: base(true, false)
		{
			_shareLinkService = shareLinkService;
			_bugTemplateLinkService = bugTemplateLinkService;
		}

		protected override void ExecuteForMainThread()
		{
			// A new link is requested on every execution rather than being cached.
			_shareLinkService.Share(_bugTemplateLinkService.CreateBugTemplateLink());
		}
	}
}
