/*
 * Carries a file's name, raw bytes, content type and a numeric and text status as plain settable
 * properties; FileName is marked as the key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.MyPhone
{
    /// <summary>
    /// A web file
    /// </summary>
    public class WebFile
    {
        [Key]
        public string FileName { get; set; }

        public Byte[] FileContent { get; set; }

        public int StatusCode { get; set; }

        public string Status { get; set; }

        public string ContentType { get; set; }     
    }
}
