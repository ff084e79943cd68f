/*
 * Returns a bug template link as a string from a single call.
 */
using System;

namespace Mobile.ViewModels.TestTools.BugTemplate
{
    public interface IBugTemplateLinkService
    {
        String CreateBugTemplateLink();
    }
}
