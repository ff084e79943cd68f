/*
 * Root memento holding one settable string, the invite app name.
 */
namespace Mobile.Domain.Persistence
{
    public class InviteAppNameMemento : IRootMemento
    {
        public string InviteAppName { get; set; }
    }
}
