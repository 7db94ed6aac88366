// Stand-in for Dropbox's SDK and service (see README.md): the account's details, read from its
// account file.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dropbox.Api.Users.Routes
{
    public class UsersUserRoutes
    {
        private readonly StubAccount m_oAccount;

        internal UsersUserRoutes(StubAccount oAccount)
        {
            m_oAccount = oAccount;
        }

        public Task<FullAccount> GetCurrentAccountAsync()
        {
            Dictionary<string, string> cValues = m_oAccount.ReadAccount();
            bool bPaired;

            bool.TryParse(Value(cValues, "IsPaired"), out bPaired);
            FullAccount oAccount = new FullAccount
            {
                AccountId = Value(cValues, "AccountId"),
                Email = Value(cValues, "Email"),
                Country = Value(cValues, "Country"),
                Locale = Value(cValues, "Locale"),
                ReferralLink = Value(cValues, "ReferralLink"),
                IsPaired = bPaired,
                Name = new Name
                {
                    DisplayName = Value(cValues, "DisplayName"),
                    FamiliarName = Value(cValues, "FamiliarName"),
                    GivenName = Value(cValues, "GivenName"),
                    Surname = Value(cValues, "Surname")
                }
            };
            return Task.FromResult(oAccount);
        }

        private static string Value(Dictionary<string, string> cValues, string sKey)
        {
            string sValue;
            return cValues.TryGetValue(sKey, out sValue) ? sValue : "";
        }
    }
}
