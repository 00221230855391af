using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Utilities
{
    /// <summary>
    /// Answer to a chat message: the destinations that were not logged in, so the message is kept for them as missed.
    /// </summary>
    public class ChatRestriction
    {
        public ChatRestriction()
        {
            ID = Guid.NewGuid();
            LoggedOffIDs = new List<int>();
        }

        [Key]
        public Guid ID { get; set; }

        public List<int> LoggedOffIDs { get; set; }
    }
}
