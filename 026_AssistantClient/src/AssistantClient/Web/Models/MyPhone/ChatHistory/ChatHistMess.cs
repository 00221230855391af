/*
 * Record of one chat message: sender, recipient, text, receive time and a blocked flag, keyed by
 * an integer ID. The internal constructor fills the first four values and leaves Blocked false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace AssistantClient.Web.Models.MyPhone.ChatHistory
{
    public class ChatHistMess
    {        
        
        public ChatHistMess()
        {

        }

        internal ChatHistMess(string from, string to, string mess, DateTime recTime)
        {
            From = from;
            To = to;
            Message = mess;
            RecDateTime = recTime;
        }
        [Key]
        public int ID { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public string Message { get; set; }

        public DateTime RecDateTime { get; set; }

        public bool Blocked { get; set; }

        /// <summary>
        /// UserNoToRec and MessReceived are internal, so they stay out of the public surface that
        /// the other properties expose.
        /// </summary>
        internal Dictionary<string, bool> UserNoToRec { get; set; }

        internal bool MessReceived { get; set; }


    }
}
