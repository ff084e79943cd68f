/*
 * Holds the current dynamic link as one shared instance per process and raises LinkChanged when
 * the stored value is replaced.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IFirebaseDynamicLinksProvider), typeof(IFirebaseDynamicLinksSetter))]
    public class FirebaseDynamicLinksProvider : IFirebaseDynamicLinksProvider, IFirebaseDynamicLinksSetter
    {
        private string _link;

        public string Link
        {
            get => _link;
            set
            {
                // Uses string equality, so assigning the same link again, or null over null,
                // raises nothing.
                if (_link == value)
                {
                    return;
                }

                _link = value;
                LinkChanged.Raise();
            }
        }

        public event Action LinkChanged;
    }
}
