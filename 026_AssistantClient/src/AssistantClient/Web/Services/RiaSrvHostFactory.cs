/*
 * Filters the base addresses given to the RIA domain-service host so that only http and https
 * endpoints remain. Addresses with any other scheme are dropped before the base factory builds the
 * host.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.Hosting;
using System.Linq;
using System.Collections.Generic;

namespace AssistantClient.Web.Services
{
    public class RiaSrvHostFactory : DomainServiceHostFactory
    {
        private static List<string> _allowedSchemes;
        static RiaSrvHostFactory()
        {
            _allowedSchemes = new List<string>();
            _allowedSchemes.Add(Uri.UriSchemeHttp);
            _allowedSchemes.Add(Uri.UriSchemeHttps);
         }

        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            // For example, given http and net.tcp addresses, only the http address is passed on.
            baseAddresses = baseAddresses.Where(uri => _allowedSchemes.Contains(uri.Scheme)).ToArray();
            return base.CreateServiceHost(serviceType, baseAddresses);
        }
    }


}
