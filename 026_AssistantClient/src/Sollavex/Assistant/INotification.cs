/*
 * Declares the callback contract through which the service pushes updates to subscribed clients:
 * extensions, groups, active connections, queues, queue and agent snapshots, the phone book,
 * missed calls, chat and logout. Most operations use the Begin/End async pattern and carry either
 * a raw Message, whose Action comes from a SOLLAVEXConst constant, or a few scalar values such as
 * an id. A smaller set of plain methods take typed message objects instead. Every operation is
 * one-way, so no reply or client-side fault ever comes back to the service.
 */
using System;
using System.ServiceModel;
using System.Web;
using AssistantClient.Web.Models.MessageContracts;
using QStatProcessor;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel;
using Sollavex.Assistant.Utilities;
using SOLLAVEX.Configuration;


namespace Sollavex.Assistant
{
    [ServiceContract(Namespace = "http://pbxvendor.example/KnownTypes/2010/11")]
    public interface INotification
    {
        /// <summary>
        /// With AsyncPattern, each Begin and End pair forms one operation whose name drops the
        /// Begin prefix, and the End method carries no attribute. The Action ties this raw Message
        /// to a constant in SOLLAVEXConst, so changing that constant changes the wire contract.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifExtActionName)]
        IAsyncResult BeginExtensionNotify(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        /// <summary>
        /// Takes the IAsyncResult returned by BeginExtensionNotify. Because the operation is
        /// one-way, no value or client fault comes back through it.
        /// </summary>
        void EndExtensionNotify(IAsyncResult result);

        /// <summary>
        /// With no Action set, the default is the contract namespace followed by
        /// /INotification/SendExtDeleted, the operation name being the method name minus Begin.
        /// Renaming the method therefore changes the wire action.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginSendExtDeleted(int id, AsyncCallback callback, object state);
        void EndSendExtDeleted(IAsyncResult result);

        /// <summary>
        /// Group changes use the same raw-Message form as extensions, with Action
        /// NotifGrpActionName. The connection, queue and snapshot operations below follow the same
        /// form.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifGrpActionName)]
        IAsyncResult BeginGroupNotify(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndGroupNotify(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginSendGrpDeleted(int id, AsyncCallback callback, object state);
        void EndSendGrpDeleted(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifConnActionName)]
        IAsyncResult BeginActiveConnNotify(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndActiveConnNotify(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginActiveConnDeleted(int id, AsyncCallback callback, object state);
        void EndActiveConnDeleted(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifQueueActionName)]
        IAsyncResult BeginQueueNotify(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndQueueNotify(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginSendQueueDeleted(int id, AsyncCallback callback, object state);
        void EndSendQueueDeleted(IAsyncResult result);

        /// <summary>
        /// No explicit Action is set, so the default ends in /INotification/LoginResonse, spelled
        /// exactly as the method name minus Begin.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginLoginResonse(int clientID, AsyncCallback callback, object state);
        void EndLoginResonse(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginClientInitialezed(bool ready, AsyncCallback callback, object state);
        void EndClientInitialezed(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifQSnapshotActionName)]
        IAsyncResult BeginQSnapshotNotify(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndQSnapshotNotify(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifQAgSnapshotActionName)]
        IAsyncResult BeginAgQSnapshotNotify(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndAgQSnapshotNotify(IAsyncResult result);

        /// <summary>
        /// The other deletion operations take an int id, but this one carries a raw Message and
        /// uses NotifAgRemFromQActionName as its Action.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifAgRemFromQActionName)]
        IAsyncResult BeginSendQueueMemberDeleted(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndSendQueueMemberDeleted(IAsyncResult result);

        /// <summary>
        /// NotifPhoneBook is the contract namespace followed by /SendPhoneBook rather than one of
        /// the Assistant notification URIs used by the other Message operations, so the receiving
        /// side must match this exact value.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = SOLLAVEXConst.NotifPhoneBook)]
        IAsyncResult BeginPhoneBookUp(System.ServiceModel.Channels.Message message, AsyncCallback callback, object state);
        void EndPhoneBookUp(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginPhBookDel(int id, AsyncCallback callback, object state);
        void EndPhBookDel(IAsyncResult result);

        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginSendHasMissedCalls(int id, AsyncCallback callback, object state);
        void EndSendHasMissedCalls(IAsyncResult result);

        //Methods that preprocess the delta and let us send chached data on the messages
        [OperationContract(IsOneWay = true)]
        void SendChachedGrpst(GroupMessage groups);

        /// <summary>
        /// These typed operations are plain synchronous one-way calls, not Begin/End pairs. Each
        /// call returns once the message is handed to the channel, and each gets a default Action
        /// built from its method name, such as /INotification/SendChachedGrpstddd.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendChachedGrpstddd(ExtensionMessage ext);

        [OperationContract(IsOneWay = true)]
        void SendChachedQueues(QueueMessage ext);

        [OperationContract(IsOneWay = true)]
        void SendChacheConns(ActivConnMessage conn);

        [OperationContract(IsOneWay = true)]
        void SendChachedQSpanshots(QSnapshotMessage snaphsotmessage);

        [OperationContract(IsOneWay = true)]
        void SendChacheAgSnapshot(AgSnapshotMessage agSnapshot);


        /// <summary>
        /// Both srcID and message travel in one request body, wrapped under the operation name
        /// SendChatMess.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginSendChatMess(int srcID, string message, AsyncCallback callback, object state);
        void EndSendChatMess(IAsyncResult result);

        /// <summary>
        /// This is the only parameterless operation, and the service sends it without waiting for
        /// the client to act on it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void LogOut();
    }
}
