/*
 * Holds one outbound rule record with a Guid key; both constructors assign a fresh Guid, and the
 * internal one also links the rule to a parent through ParentID.
 */
namespace AssistantClient.Web.Models.MyPhone
{
    public class OutboundRule
    {
        public OutboundRule()
        {
            Init();
        }
        
        internal OutboundRule(int parentID) 
        {
            Init();
            ParentID = parentID;
        }

        /// <summary>
        /// Shared by both constructors so no new instance is left with an empty Guid.
        /// </summary>
        private void Init()
        {
            Id = System.Guid.NewGuid();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public System.Guid Id { get; set; } // <identity> <key>
        public int ParentID { get; set; }

        /// <summary>
        /// Prefix, length, number, priority and strip values are kept as raw strings, with no
        /// parsing or range checks here.
        /// </summary>
        public string DisplayPrefix { get; set; }
        public string DisplayNumberLength { get; set; }
        public string OutRuleNo { get; set; }
        public string RulePriority { get; set; }
        public string StripDigits { get; set; }
    }
}
