/*
 * Defines a plain data record for a directory number, with an integer key, the number, first and
 * last name, and its DNType.
 */
namespace AssistantClient.Web.Models.MyPhone {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel.DomainServices.Server;
    using Sollavex.Assistant.MessageContracts;

    public class LocalDN
    {
        [Key]
        public int ID { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public DNType Type { get; set; }
    }
}
