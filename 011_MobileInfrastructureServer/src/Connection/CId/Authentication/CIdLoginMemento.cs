using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// What is kept between starts to log in to CId again.
    /// </summary>
    public class CIdLoginMemento : IRootMemento
    {
        public string AuthToken { get; set; }
        public string InAppToken { get; set; }
        public bool IsAutoLoginNeeded { get; set; }
        public CIdUserProfileMemento UserProfile { get; set; }
    }
}
