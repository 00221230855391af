/*
 * Declares the duplex service contract. A client calls Subscribe one-way and gets no reply or
 * fault, and the service then calls back through the INotification callback contract on the same
 * channel. Ping is the only request-reply operation and returns an Int32.
 */
using System;
using System.ServiceModel;
using System.Timers;
using AssistantClient.Web.Controller;
using AssistantClient.Web.Models;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel;
using Sollavex.Assistant.Utilities;
using SOLLAVEX.Configuration;
using AssistantClient.Web.Models.MessageContracts;
using MyPhoneSrv.Enums;

namespace Sollavex.Assistant
{
    [ServiceContract(Namespace = "http://pbxvendor.example/KnownTypes/2010/11", CallbackContract = typeof(INotification))]
    public interface IAssistPubSub
    {
        // The client can subscribe for all notifications
        [OperationContract(IsOneWay = true)]
        void Subscribe(string userName, int id, string authPass);

        [OperationContract]
        Int32 Ping();
    }
}
