// Stand-in for the parts of the Outlook object model (Microsoft.Office.Interop.Outlook) and of the add-in
// extensibility library (Extensibility) that the Assistant add-ins (019, 001) use beyond the integration
// add-ins: the business address of a contact, its photo and attachments.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class ContactItem
    {
        private Attachments attachments;

        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressCountry { get; set; }
        public Attachments Attachments { get { return attachments ?? (attachments = new Attachments()); } }
        /// <summary>True once a photo was added (AddPicture), as the attachment "ContactPicture.jpg".</summary>
        public bool HasPicture { get { return Attachments.Cast<Attachment>().Any(a => a.FileName == "ContactPicture.jpg"); } }

        public void AddPicture(string Path) { Attachments.Add(Path, null, null, "ContactPicture.jpg"); }
    }

    public partial class Attachments : IEnumerable
    {
        private readonly List<Attachment> list = new List<Attachment>();
        public int Count { get { return list.Count; } }
        public Attachment this[object Index] { get { return list[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        /// <summary>Attaches a copy of the file's content, named DisplayName (else the file's name).</summary>
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            var attachment = new Attachment((DisplayName as string) ?? System.IO.Path.GetFileName((string)Source), File.ReadAllBytes((string)Source));
            list.Add(attachment);
            return attachment;
        }
    }

    public partial class Attachment
    {
        private readonly byte[] content;
        internal Attachment(string fileName, byte[] content) { FileName = fileName; this.content = content; }
        public string FileName { get; }
        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, content); }
    }
}

namespace Extensibility
{
    /// <summary>The COM add-in interface Outlook calls on connection; named by the add-ins' usings only.</summary>
    public interface IDTExtensibility2
    {
    }
}
