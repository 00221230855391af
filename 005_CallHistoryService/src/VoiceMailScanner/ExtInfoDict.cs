/*
 * Copies the email-related fields of an extension once, in the constructor, and adds two scratch
 * counters. ExtInfoDict is a plain dictionary of these records keyed by a string.
 */
using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace VoiceMailScanner
{
    public class ExtInfo
    {
        public string sipID;
        public string email;
        public string fname;
        public string lname;
        public string number;
		public VMEmailOptionsType options;
        public ExtInfo(Extension ext)
        {
            sipID = ext.SIPID;
            email = ext.EmailAddress;
            fname = ext.FirstName;
            lname = ext.LastName;
            number = ext.Number;
			options = ext.VMEmailOptions;
        }
	// count info for disk and object model checking
        public int tmpNew;
        public int tmpTotal;
    }

    public class ExtInfoDict : Dictionary<string, ExtInfo> { }
}
