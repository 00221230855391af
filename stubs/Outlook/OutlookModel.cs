// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook): an application with one MAPI
// namespace whose stores and folders hold contact and journal items in memory, explorers and inspectors with
// command bars, and the events the add-ins subscribe to. Only the members the add-ins call are here; classes
// are partial so other parts can add members in their own files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Keeps Outlook's folders, contacts, journal entries and windows in memory. The Application
    /// owns one NameSpace, the explorers and the inspectors. Folders form a tree of stores that
    /// AllFolders walks depth-first. Items join a folder's list only on Save, and opening or
    /// closing windows raises the events that add-ins subscribe to.
    /// </summary>
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3, olJournalItem = 4, olNoteItem = 5, olPostItem = 6, olDistributionListItem = 7 }
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }
    public enum OlDefaultFolders { olFolderContacts = 10, olFolderJournal = 11 }

    public delegate void ApplicationEvents_11_QuitEventHandler();
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void ExplorerEvents_CloseEventHandler();
    public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
    public delegate void InspectorEvents_CloseEventHandler();
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);

    public interface ExplorerEvents_10_Event
    {
        event ExplorerEvents_CloseEventHandler Close;
        event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
    }

    public interface InspectorEvents_10_Event
    {
        event InspectorEvents_CloseEventHandler Close;
    }

    public partial class Application
    {
        private readonly NameSpace session;

        public Application()
        {
            session = new NameSpace(this);
            Explorers = new Explorers(this);
            Inspectors = new Inspectors(this);
        }

        public event ApplicationEvents_11_QuitEventHandler Quit;
        public Explorers Explorers { get; }
        public Inspectors Inspectors { get; }
        public NameSpace Session { get { return session; } }

        public NameSpace GetNamespace(string Type)
        {
            if (Type != "MAPI") throw new ArgumentException("Only the MAPI namespace exists.", nameof(Type));
            return session;
        }

        /// <summary>A new, unsaved item; Save puts it into the default folder of its kind.</summary>
        public object CreateItem(OlItemType ItemType)
        {
            switch (ItemType)
            {
                // Only contact and journal items can be created here; any other type throws
                // NotSupportedException, while Outlook creates mail, appointments, tasks and the
                // rest.
                case OlItemType.olContactItem: return new ContactItem(this, null);
                case OlItemType.olJournalItem: return new JournalItem(this, null);
                default: throw new NotSupportedException(ItemType.ToString());
            }
        }

        /// <summary>
        /// Returns the most recently added explorer that is still open, rather than the explorer in
        /// the foreground as in Outlook.
        /// </summary>
        public Explorer ActiveExplorer() { return Explorers.Count > 0 ? Explorers[Explorers.Count] : null; }

        /// <summary>Closes every window and raises Quit, as Outlook does when it exits.</summary>
        public void Exit()
        {
            foreach (Inspector i in Inspectors.Cast<Inspector>().ToList()) i.Close(OlInspectorClose.olDiscard);
            foreach (Explorer e in Explorers.Cast<Explorer>().ToList()) e.Close();
            Quit?.Invoke();
        }
    }

    public partial class NameSpace
    {
        private readonly Application application;
        public NameSpace(Application application) { this.application = application; Folders = new Folders(application, null); }
        public Application Application { get { return application; } }
        /// <summary>The stores (root folders) of the profile.</summary>
        public Folders Folders { get; }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore)
        {
            // An unknown ID gives null here, whereas Outlook raises an error.
            return AllFolders().FirstOrDefault(f => f.EntryID == EntryIDFolder && (EntryIDStore == null || EntryIDStore is System.Reflection.Missing || f.StoreID == (string)EntryIDStore));
        }

        /// <summary>The first folder of the first store holding the kind of item.</summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            OlItemType type = FolderType == OlDefaultFolders.olFolderContacts ? OlItemType.olContactItem : OlItemType.olJournalItem;
            // Takes the first non-root folder of that item type found in any store, or null when
            // there is none. Outlook instead returns the designated default folder of the default
            // store.
            return AllFolders().FirstOrDefault(f => f.DefaultItemType == type && f.Parent != null);
        }

        internal IEnumerable<MAPIFolder> AllFolders()
        {
            var stack = new Stack<MAPIFolder>(Folders.Cast<MAPIFolder>().Reverse());
            while (stack.Count > 0)
            {
                MAPIFolder f = stack.Pop();
                yield return f;
                foreach (MAPIFolder sub in f.Folders.Cast<MAPIFolder>().Reverse()) stack.Push(sub);
            }
        }
    }

    public partial class Folders : IEnumerable
    {
        private readonly List<MAPIFolder> list = new List<MAPIFolder>();
        private readonly Application application;
        private readonly MAPIFolder parent;
        internal Folders(Application application, MAPIFolder parent) { this.application = application; this.parent = parent; }

        public int Count { get { return list.Count; } }
        public MAPIFolder this[object Index] { get { return Index is int i ? list[i - 1] : list.First(f => f.Name == (string)Index); } }

        /// <summary>Adds a subfolder (a store when called on NameSpace.Folders).</summary>
        public MAPIFolder Add(string Name, OlItemType DefaultItemType = OlItemType.olMailItem)
        {
            // When DefaultItemType is omitted the folder holds mail items here, whereas Outlook
            // gives it the parent folder's type.
            var folder = new MAPIFolder(application, parent, Name, DefaultItemType);
            list.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }
    }

    public partial class MAPIFolder
    {
        internal MAPIFolder(Application application, MAPIFolder parent, string name, OlItemType defaultItemType)
        {
            Application = application;
            Parent = parent;
            Name = name;
            DefaultItemType = defaultItemType;
            // A random 32-digit hex GUID rather than a MAPI entry ID; StoreID reuses the root
            // folder's EntryID.
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Folders = new Folders(application, this);
            Items = new Items(application, this);
        }

        public Application Application { get; }
        public MAPIFolder Parent { get; }
        public string Name { get; }
        public OlItemType DefaultItemType { get; }
        public string EntryID { get; }
        public string StoreID { get { return Parent == null ? EntryID : Parent.StoreID; } }
        public string FullFolderPath { get { return Parent == null ? "\\\\" + Name : Parent.FullFolderPath + "\\" + Name; } }
        public Folders Folders { get; }
        public Items Items { get; }
    }

    public partial class Items : IEnumerable
    {
        private readonly List<object> list;
        private readonly Application application;
        private readonly MAPIFolder folder;

        internal Items(Application application, MAPIFolder folder, IEnumerable<object> items = null)
        {
            this.application = application;
            this.folder = folder;
            list = items == null ? new List<object>() : items.ToList();
        }

        public int Count { get { lock (list) return list.Count; } }
        public object this[object Index] { get { lock (list) return list[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { lock (list) return list.ToList().GetEnumerator(); }

        /// <summary>A new item of this folder, stored in it on Save.</summary>
        public object Add(object Type)
        {
            OlItemType type = Type is OlItemType t ? t : folder.DefaultItemType;
            if (type == OlItemType.olContactItem) return new ContactItem(application, folder);
            if (type == OlItemType.olJournalItem) return new JournalItem(application, folder);
            throw new NotSupportedException(type.ToString());
        }

        internal void Store(object item) { lock (list) if (!list.Contains(item)) list.Add(item); }

        /// <summary>
        /// The items matching a DASL filter ("@SQL=" followed by terms "property" LIKE 'pattern' or
        /// "property" = 'value' joined by OR; % is the wildcard, '' a quote), compared without case.
        /// </summary>
        public Items Restrict(string Filter)
        {
            // Only the DASL form is accepted, and Jet filters such as [FullName] = 'x' throw here,
            // unlike Outlook. Only OR can join terms, and any text that does not fit the term
            // pattern is silently skipped.
            if (!Filter.StartsWith("@SQL=")) throw new ArgumentException("Only @SQL= filters are supported.", nameof(Filter));
            // = builds the same wildcard pattern as LIKE, so % matches anything in both, while
            // DASL = compares exactly.
            var terms = Regex.Matches(Filter.Substring(5), "\"([^\"]+)\"\\s*(LIKE|=)\\s*'((?:[^']|'')*)'\\s*(?:OR\\s*|$)", RegexOptions.IgnoreCase)
                .Cast<Match>().Select(m => new
                {
                    Property = m.Groups[1].Value,
                    Pattern = new Regex("^" + string.Join(".*", m.Groups[3].Value.Replace("''", "'").Split('%').Select(Regex.Escape)) + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                }).ToList();
            lock (list)
                return new Items(application, folder, list.Where(item => terms.Any(t =>
                {
                    // Only ContactItem entries are tested, through GetDaslProperty, so journal
                    // items and unknown property names never match here, unlike Outlook.
                    string value = item is ContactItem c ? c.GetDaslProperty(t.Property) : null;
                    return value != null && t.Pattern.IsMatch(value);
                })));
        }
    }

    public partial class ContactItem
    {
        private readonly Application application;
        internal ContactItem(Application application, MAPIFolder parent) { this.application = application; Parent = parent; }

        public MAPIFolder Parent { get; private set; }
        public string EntryID { get; private set; }
        public bool Saved { get; private set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName
        {
            get { return string.Join(" ", new[] { FirstName, LastName }.Where(s => !string.IsNullOrEmpty(s))); }
            // Splits only at the first space, so "A B C" gives first name A and last name "B C";
            // Outlook also parses middle names, titles and suffixes.
            set { string[] p = (value ?? "").Split(new[] { ' ' }, 2); FirstName = p[0]; LastName = p.Length > 1 ? p[1] : null; }
        }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Email1Address { get; set; }
        public string AssistantTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string ISDNNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string OtherFaxNumber { get; set; }
        public string PagerNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TTYTDDTelephoneNumber { get; set; }

        /// <summary>Opens the contact in an inspector window (not modal here).</summary>
        public void Display(object Modal = null) { application.Inspectors.Add(this); }

        /// <summary>Closes the contact's inspectors; olSave saves first, the others leave the item as stored.</summary>
        public void Close(OlInspectorClose SaveMode)
        {
            foreach (Inspector inspector in application.Inspectors.Cast<Inspector>().Where(i => i.CurrentItem == this).ToList())
                inspector.Close(SaveMode);
        }

        public void Save()
        {
            if (Parent == null) Parent = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            if (EntryID == null) EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            // Saved never turns false again when a property changes afterwards, unlike Outlook.
            Saved = true;
            Parent.Items.Store(this);
        }

        /// <summary>The value of a DASL property name the filters use (MAPI tag or urn:schemas:contacts name).</summary>
        internal string GetDaslProperty(string name)
        {
            switch (name.Substring(name.LastIndexOfAny(new[] { ':', '/' }) + 1).ToLowerInvariant())
            {
                case "0x3a1a001f": return PrimaryTelephoneNumber;
                case "0x3a1c001f": return MobileTelephoneNumber;
                case "0x3a1d001f": return RadioTelephoneNumber;
                case "officetelephonenumber": return BusinessTelephoneNumber;
                case "office2telephonenumber": return Business2TelephoneNumber;
                case "homephone": return HomeTelephoneNumber;
                case "homephone2": return Home2TelephoneNumber;
                case "facsimiletelephonenumber": return BusinessFaxNumber;
                case "homefax": return HomeFaxNumber;
                case "otherfax": return OtherFaxNumber;
                case "othermobile": return CarTelephoneNumber;
                case "callbackphone": return CallbackTelephoneNumber;
                case "pager": return PagerNumber;
                case "secretaryphone": return AssistantTelephoneNumber;
                case "othertelephone": return OtherTelephoneNumber;
                case "organizationmainphone": return CompanyMainTelephoneNumber;
                case "telexnumber": return TelexNumber;
                case "internationalisdnnumber": return ISDNNumber;
                case "ttytddphone": return TTYTDDTelephoneNumber;
                case "givenname": return FirstName;
                case "sn": return LastName;
                case "cn": return FullName;
                case "o": return CompanyName;
                default: return null;
            }
        }
    }

    public partial class JournalItem
    {
        private readonly Application application;
        internal JournalItem(Application application, MAPIFolder parent) { this.application = application; Parent = parent; Links = new Links(); }

        public MAPIFolder Parent { get; private set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Subject { get; set; }
        public Links Links { get; }

        public void Save()
        {
            if (Parent == null) Parent = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderJournal);
            Parent.Items.Store(this);
        }
    }

    public partial class Links : IEnumerable
    {
        private readonly List<Link> list = new List<Link>();
        public int Count { get { return list.Count; } }
        public Link this[object Index] { get { return list[(int)Index - 1]; } }
        public Link Add(object Item) { var link = new Link(Item); list.Add(link); return link; }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public partial class Link
    {
        internal Link(object item) { Item = item; }
        public object Item { get; }
        public string Name { get { return (Item as ContactItem)?.FullName; } }
    }

    public partial class Selection : IEnumerable
    {
        private readonly List<object> list;
        internal Selection(IEnumerable<object> items) { list = items.ToList(); }
        public int Count { get { return list.Count; } }
        public object this[object Index] { get { return list[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public partial class Explorers : IEnumerable
    {
        private readonly List<Explorer> list = new List<Explorer>();
        private readonly Application application;
        internal Explorers(Application application) { this.application = application; }

        public event ExplorersEvents_NewExplorerEventHandler NewExplorer;
        public int Count { get { return list.Count; } }
        public Explorer this[object Index] { get { return list[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        /// <summary>Opens an explorer window on the folder and raises NewExplorer.</summary>
        public Explorer Add(object Folder, object DisplayMode = null)
        {
            var explorer = new Explorer(application, Folder as MAPIFolder);
            list.Add(explorer);
            NewExplorer?.Invoke(explorer);
            return explorer;
        }

        internal void Remove(Explorer explorer) { list.Remove(explorer); }
    }

    public partial class Explorer : ExplorerEvents_10_Event
    {
        private readonly Application application;
        private ExplorerEvents_CloseEventHandler close;
        private ExplorerEvents_10_SelectionChangeEventHandler selectionChange;

        internal Explorer(Application application, MAPIFolder folder)
        {
            this.application = application;
            CurrentFolder = folder;
            Selection = new Selection(new object[0]);
            CommandBars = CommandBars.CreateWindowBars();
        }

        event ExplorerEvents_CloseEventHandler ExplorerEvents_10_Event.Close { add { close += value; } remove { close -= value; } }
        event ExplorerEvents_10_SelectionChangeEventHandler ExplorerEvents_10_Event.SelectionChange { add { selectionChange += value; } remove { selectionChange -= value; } }

        public Application Application { get { return application; } }
        public MAPIFolder CurrentFolder { get; }
        public Selection Selection { get; private set; }
        public CommandBars CommandBars { get; }

        /// <summary>Selects the items (as a user's click does): raises SelectionChange and the command bars' OnUpdate.</summary>
        public void Select(params object[] items)
        {
            Selection = new Selection(items);
            selectionChange?.Invoke();
            CommandBars.Update();
        }

        public void Close()
        {
            application.Explorers.Remove(this);
            close?.Invoke();
        }
    }

    public partial class Inspectors : IEnumerable
    {
        private readonly List<Inspector> list = new List<Inspector>();
        private readonly Application application;
        internal Inspectors(Application application) { this.application = application; }

        public event InspectorsEvents_NewInspectorEventHandler NewInspector;
        public int Count { get { lock (list) return list.Count; } }
        public Inspector this[object Index] { get { lock (list) return list[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { lock (list) return list.ToList().GetEnumerator(); }

        /// <summary>Opens an inspector window on the item and raises NewInspector.</summary>
        public Inspector Add(object Item)
        {
            var inspector = new InspectorClass(application, Item);
            lock (list) list.Add(inspector);
            NewInspector?.Invoke(inspector);
            return inspector;
        }

        internal void Remove(Inspector inspector) { lock (list) list.Remove(inspector); }
    }

    public partial class Inspector : InspectorEvents_10_Event
    {
        private readonly Application application;
        protected InspectorEvents_CloseEventHandler close;

        internal Inspector(Application application, object item)
        {
            this.application = application;
            CurrentItem = item;
            CommandBars = CommandBars.CreateWindowBars();
        }

        event InspectorEvents_CloseEventHandler InspectorEvents_10_Event.Close { add { close += value; } remove { close -= value; } }

        public Application Application { get { return application; } }
        public object CurrentItem { get; }
        public CommandBars CommandBars { get; }

        public void Close(OlInspectorClose SaveMode)
        {
            // Only contacts are saved with olSave, and olPromptForSave discards without asking,
            // whereas Outlook prompts when there are unsaved changes.
            if (SaveMode == OlInspectorClose.olSave) (CurrentItem as ContactItem)?.Save();
            application.Inspectors.Remove(this);
            close?.Invoke();
        }
    }

    /// <summary>The creatable inspector class; every inspector the stand-in opens is one.</summary>
    public partial class InspectorClass : Inspector
    {
        internal InspectorClass(Application application, object item) : base(application, item) { }

        public event InspectorEvents_CloseEventHandler InspectorEvents_Event_Close { add { close += value; } remove { close -= value; } }
    }
}
