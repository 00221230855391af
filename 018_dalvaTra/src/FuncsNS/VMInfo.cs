/*
 * Holds one voicemail message read from its XML descriptor and orders messages for playback. The
 * constructor pulls FLAGS, CREATED and the FILE element with its CALLER and DURATION attributes.
 * CompareTo puts unread messages before read ones and, within each group, newer before older.
 */
using System;
using System.Linq;
using System.Xml;

namespace FuncsNS
{
    /// <summary>
    /// Voice message
    /// </summary>
    public class VMInfo : IComparable
    {
        public bool isRead;             // flag 1 - read
        public string sCreated;         // from VOICEMSG/CREATED
        public string wav_file;         // from VOICEMSG/FILE
        public string caller;           // VOICEMSG/FILE@CALLER
        public int dur;                 // VOICEMSG/FILE@DURATION
        public string xml_file;
        /// <summary>
        /// sort by read?created_reverse
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is VMInfo)
            {
                VMInfo v = obj as VMInfo;
                if (!isRead && v.isRead)
                {
                    return -1;
                }                
                if (isRead && !v.isRead)
                {
                    return 1;
                }
                // CREATED strings are compared and the result negated. SaveVmail writes them as
                // fixed-width digit stamps, so the larger string is the newer one and sorts first.
                return -sCreated.CompareTo(v.sCreated);
            }
            // An argument that is not a VMInfo compares as equal.
            return 0;
        }        
        public VMInfo(XmlDocument doc, string fname)
        {
            xml_file = fname;
            // A missing element or attribute, or a non-numeric FLAGS or DURATION, throws, so no
            // object is built.
            int msk = int.Parse(doc.SelectSingleNode("/VOICEMSG/FLAGS").InnerText);
            // Bit 0 of FLAGS is the read flag: "3" gives 3 & 1 = 1, read, while "2" gives 0,
            // unread. SaveVmail writes "0".
            isRead = (msk & 0x01) == 0x01;
            sCreated = doc.SelectSingleNode("/VOICEMSG/CREATED").InnerText;
            XmlNode n = doc.SelectSingleNode("/VOICEMSG/FILE");
            wav_file = n.InnerText;
            caller = n.Attributes["CALLER"].Value;
            dur = int.Parse(n.Attributes["DURATION"].Value);

        }
    }
}
