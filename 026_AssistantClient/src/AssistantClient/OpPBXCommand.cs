/*
 * Plain data object describing one command of kind OPPBXCommands, with a call ID, source and
 * destination DN strings, a number and a VMBox flag. Every property except ID is a simple get/set
 * over its own field or an auto-property, so nothing is checked or derived when values are set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient
{
    public class OPPBXCommand
    {
        OPPBXCommands m_cmd;
        int m_callid;
        string m_dnsource;
        string m_dndestination;
        string m_number;
        bool m_vmbox;
        public OPPBXCommand()
        {
            // Each new command gets a fresh Guid, so two commands built with the same values still
            // have distinct keys.
            ID = Guid.NewGuid();
        }
        [Key]
        public Guid ID { get; set; }

        public OPPBXCommands Command
        {
            get { return m_cmd; }
            set { m_cmd = value; }
        }

        public int CallID
        {
            get { return m_callid; }
            set { m_callid = value; }
        }

        public string DNSource
        {
            get { return m_dnsource; }
            set { m_dnsource = value; }
        }

        public string DNDestination
        {
            get { return m_dndestination; }
            set { m_dndestination = value; }
        }

        public string Number
        {
            get { return m_number; }
            set { m_number = value; }
        }

        public bool VMBox
        {
            get { return m_vmbox; }
            set { m_vmbox = value; }
        }

        /// <summary>
        /// These two strings are stored with no checks and no link to DNSource, Number or
        /// DNDestination.
        /// </summary>
        public string PrmToReplaceSrc { get; set; }
        public string PrmToReplaceNoOrDst { get; set; }
    }
}
