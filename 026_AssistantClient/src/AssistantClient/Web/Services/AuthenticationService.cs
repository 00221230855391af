using System.Security.Principal;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.Server.ApplicationServices;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel.Operations;

namespace AssistantClient.Web
{
    /// <summary>
    /// The clients' login: user name is the extension number, password the MD5 digest of its voicemail PIN.
    /// A login opens the extension's assistant data for the caller's session.
    /// </summary>
    [EnableClientAccess]
    public class AuthenticationService : AuthenticationBase<User>
    {
        protected override bool ValidateUser(string userName, string password)
        {
            return ObjModelLocalCache.SingletonInstance.IsValidClient(userName, password) != -1;
        }

        protected override User GetAuthenticatedUser(IPrincipal principal)
        {
            int id = ObjModelLocalCache.SingletonInstance.GetClientID(principal.Identity.Name, true);
            SerializableExtension ext;
            ObjModelLocalCache.SingletonInstance.Extensions.TryGetValue(id, out ext);
            return new User
            {
                Name = principal.Identity.Name,
                UserID = id,
                FriendlyName = ext == null ? null : (ext.FirstName + " " + ext.LastName).Trim(),
            };
        }
    }
}
