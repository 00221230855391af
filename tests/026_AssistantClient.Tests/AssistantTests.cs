/*
 * Starts the shared host, then checks that the domain service's GetDNs query lists the sample
 * store's numbers, and that login accepts the PIN equal to the number and yields the DN's hash
 * code as user ID.
 */
using System;
using System.Linq;
using AssistantClient.Web.Models.MyPhone;
using SOLLAVEX.Configuration;
using Xunit;

namespace AssistantClient.Tests
{
    public class AssistantTests
    {
        [Fact]
        public void StartUpCachesTheStoreAndServesItsNumbers()
        {
            Host.Start();
            var dns = ((IQueryable<LocalDN>)Host.Service("100").Execute("GetDNs")).ToList();
            foreach (string no in new[] { "100", "101", "102", "800", "801" })
                Assert.Contains(dns, d => d.Number == no);
        }

        [Fact]
        public void LoginChecksTheVoicemailPin()
        {
            Web.User user = Host.Login("101", "s-login");
            Assert.NotNull(user);
            Assert.Equal(PhoneSystem.Root.GetDNByNumber("101").GetHashCode(), user.UserID);
            // A fresh session, so the wrong-PIN attempt does not run in the session already logged
            // in.
            Host.Request("s-login-2");
            Assert.Null(new Web.AuthenticationService().Login("101", Host.Md5("999"), false, null));
        }
    }
}
