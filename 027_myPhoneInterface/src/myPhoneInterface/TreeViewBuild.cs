/*
 * Enumerations that name menu choices, tree node kinds, phone book kinds and tree actions. Members
 * take implicit integer values from zero in declared order, so PhoneBook is 8 and ExtPortStstus is
 * 9, and inserting or reordering a member changes the numbers of those after it.
 */
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using Gizmox.WebGUI.Common;
using myPhoneInterface.Base_Controls;

namespace myPhoneInterface
{
    public enum MenuFormatPick
    {
        Home,
        ExtensionSettings,
        SipAuthentication,
        FirwardingRules,
        VoiceMail,
        MissedCalls,
        OuboundCalls,
        ReceivedCalls,
        PhoneBook,
        ExtPortStstus
    }
    /// <summary>
    /// ServerStat is 0, so it is the value of any NodeType that was never set.
    /// </summary>
    public enum NodeType
    {
        

        ServerStat,
        ExtNode,
        PstnDevices,
        VoipProviders,
        DdiNumber,
        Bridges,
        OutBoundRules,
        DigitalReceptionist,
        RingGroups,
        CallQueues,
        Setting,
        General,
        ExternalLine,
        FireWallChecker,
        Network,
        SettingsGeneral,
        Fax,
        SystemPrompts,
        Advance,
        Get3cxVoipClient,
        ActivateLicense,
        Updates,
        HowToBuy,
        Support,
        OperatorExt
    }
    public enum PhoneBookType
    {
        Gen,
        Ext
    }
    public enum TreeAction
    {
        AddNode,
        UpdateNode,
        DeleteNode
    }
    
}
