using System.Collections.Generic;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone;
using SOLLAVEX.Configuration;
using Xunit;

namespace AssistantClient.Tests
{
    public class AssistantJobsTests
    {
        [Fact]
        public void ExtensionChangeSetIsSavedToTheStore()
        {
            Web.User user = Host.Login("102", "s-ext");
            var svc = Host.Service("102");
            var ext = (MyPhoneExtension)svc.Execute("GetExtension", user.UserID, "102", true);
            Assert.Equal("Peter", ext.FirstName);
            MyPhoneExtension original = Wire.Copy(ext), changed = Wire.Copy(ext);
            changed.EmailAddress = "peter.new@localhost";
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(changed, original, ChangeOperation.Update) }));
            Assert.Equal("peter.new@localhost", ((Extension)PhoneSystem.Root.GetDNByNumber("102")).EmailAddress);
        }

        [Fact]
        public void StoreChangeIsPushedToSubscribedClient()
        {
            Recorder client = Wire.Subscribe("100", "s-push");
            Assert.NotNull(client.Find("LoginResponse"));
            var other = (Extension)PhoneSystem.Root.GetDNByNumber("101");
            other.LastName = "Pushed";
            other.Save();
            Assert.True(Host.Wait(() => client.Find("Pushed")) != null, string.Join("\n", client.Received));
            Assert.StartsWith("http://www.pbxvendor.example/Assistant/notificationExt", client.Find("Pushed"));
        }
    }
}
