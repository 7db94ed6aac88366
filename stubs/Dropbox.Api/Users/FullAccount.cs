// Stand-in for Dropbox's SDK and service (see README.md).
namespace Dropbox.Api.Users
{
    public class FullAccount
    {
        public string AccountId { get; internal set; }
        public Name Name { get; internal set; }
        public string Email { get; internal set; }
        public string Country { get; internal set; }
        public string Locale { get; internal set; }
        public string ReferralLink { get; internal set; }
        public bool IsPaired { get; internal set; }
    }
}
