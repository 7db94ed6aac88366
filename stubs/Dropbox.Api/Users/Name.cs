// Stand-in for Dropbox's SDK and service (see README.md).
namespace Dropbox.Api.Users
{
    public class Name
    {
        public string GivenName { get; internal set; }
        public string Surname { get; internal set; }
        public string FamiliarName { get; internal set; }
        public string DisplayName { get; internal set; }
    }
}
