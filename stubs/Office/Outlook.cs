// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which can't be had
// here: an in-memory mail store of stores, folders, mails and attachments, with the members and
// events that the add-in calls. The RDO stand-in (Redemption.cs) works on the same objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Redemption;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Objects hold one another directly: the session owns stores, each store owns a tree of
    /// folders, each folder owns its saved mails, and each mail owns its attachments, so every
    /// lookup by id walks that tree. Stores, folders and mails all take their ids from one shared
    /// counter. A mail joins its folder only on its first Save. Events fire synchronously, inside
    /// the call that causes them.
    /// </summary>
    public enum OlDefaultFolders { olFolderInbox = 6 }

    public enum OlBodyFormat { olFormatPlain = 1, olFormatHTML = 2 }

    public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);

    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();

    public delegate void StoresEvents_12_StoreAddEventHandler(Store Store);

    public delegate void ItemEvents_10_BeforeAttachmentPreviewEventHandler(Attachment Attachment, ref bool Cancel);

    public delegate void ItemEvents_10_BeforeAttachmentReadEventHandler(Attachment Attachment, ref bool Cancel);

    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
        public Explorers Explorers { get; } = new Explorers();

        public NameSpace GetNamespace(string type) => Session;

        /// <summary>
        /// The first window stays the active one; windows opened later only come beside it.
        /// </summary>
        public Explorer ActiveExplorer() => Explorers.List.FirstOrDefault();
    }

    public class Explorers
    {
        internal readonly List<Explorer> List = new List<Explorer>();

        public event ExplorersEvents_NewExplorerEventHandler NewExplorer;

        public Explorer Add(MAPIFolder Folder)
        {
            var explorer = new Explorer { CurrentFolder = Folder };
            List.Add(explorer);
            NewExplorer?.Invoke(explorer);
            return explorer;
        }
    }

    public class Explorer
    {
        private readonly List<object> _selected = new List<object>();
        private MAPIFolder _currentFolder;

        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;

        /// <summary>
        /// Going to a folder empties the selection, which raises SelectionChange.
        /// </summary>
        public MAPIFolder CurrentFolder
        {
            get => _currentFolder;
            set
            {
                _currentFolder = value;
                ClearSelection();
            }
        }

        public Selection Selection => new Selection(_selected.Where(i => !(i is MailItem mail) || mail.Folder != null));

        public void ClearSelection()
        {
            _selected.Clear();
            SelectionChange?.Invoke();
        }

        /// <summary>
        /// A click on an item: it becomes the only one selected, with one SelectionChange.
        /// </summary>
        internal void Select(object item)
        {
            _selected.Clear();
            _selected.Add(item);
            SelectionChange?.Invoke();
        }
    }

    public class Selection
    {
        private readonly List<object> _items;

        internal Selection(IEnumerable<object> items) { _items = items.ToList(); }

        public int Count => _items.Count;

        /// <summary>1-based, as in Outlook.</summary>
        public object this[object Index] => _items[Convert.ToInt32(Index) - 1];
    }

    public class NameSpace
    {
        private static int _lastId;

        public Stores Stores { get; } = new Stores();

        /// <summary>
        /// The session handle that RDO attaches to: here, the stores themselves.
        /// </summary>
        public object MAPIOBJECT => Stores;

        internal static string NewId() => (++_lastId).ToString("X16");

        /// <summary>
        /// EntryIDStore is ignored in this stub, and every store is searched; Outlook uses it to
        /// open the item from that store.
        /// </summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore = null) =>
            Stores.FindItem(EntryIDItem) ?? throw new COMException("The item " + EntryIDItem + " could not be found.");

        /// <summary>
        /// Adds a store to the profile and raises StoreAdd. Account name, kind and default flag
        /// are what RDO reports for it.
        /// </summary>
        public Store AddStore(string displayName, string accountName, TxStoreKind kind = TxStoreKind.skPstUnicode,
            bool isDefault = false)
        {
            var store = new Store(displayName, accountName, kind, isDefault);
            Stores.List.Add(store);
            Stores.RaiseStoreAdd(store);
            return store;
        }
    }

    public class Stores : IEnumerable
    {
        internal readonly List<Store> List = new List<Store>();

        public event StoresEvents_12_StoreAddEventHandler StoreAdd;

        internal void RaiseStoreAdd(Store store) => StoreAdd?.Invoke(store);

        internal IEnumerable<MAPIFolder> AllFolders() => List.SelectMany(s => s.Root.WithSubfolders());

        internal MailItem FindItem(string entryId) =>
            entryId == null ? null : AllFolders().SelectMany(f => f.ItemList).FirstOrDefault(i => i.EntryID == entryId);

        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class Store
    {
        internal readonly MAPIFolder Root;
        internal readonly string AccountName;
        internal readonly TxStoreKind Kind;
        internal readonly bool IsDefault;

        internal Store(string displayName, string accountName, TxStoreKind kind, bool isDefault)
        {
            DisplayName = displayName;
            AccountName = accountName;
            Kind = kind;
            IsDefault = isDefault;
            Root = new MAPIFolder(displayName);
        }

        public string StoreID { get; } = NameSpace.NewId();
        public string DisplayName { get; }

        public MAPIFolder GetRootFolder() => Root;
    }

    public class MAPIFolder
    {
        internal readonly List<MailItem> ItemList = new List<MailItem>();

        internal MAPIFolder(string name)
        {
            Name = name;
            Folders = new Folders();
        }

        public string EntryID { get; } = NameSpace.NewId();
        public string Name { get; set; }
        public Folders Folders { get; }
        public View CurrentView { get; } = new TableView();

        /// <summary>The saved mails of the folder, in the order they were saved.</summary>
        public IEnumerable<MailItem> Items => ItemList;

        internal IEnumerable<MAPIFolder> WithSubfolders() =>
            new[] { this }.Concat(Folders.List.SelectMany(f => f.WithSubfolders()));
    }

    public class Folders : IEnumerable
    {
        internal readonly List<MAPIFolder> List = new List<MAPIFolder>();

        /// <summary>A name, or a 1-based position.</summary>
        public MAPIFolder this[object Index] => Index is string name
            ? List.FirstOrDefault(f => f.Name == name) ?? throw new COMException("The folder " + name + " could not be found.")
            : List[Convert.ToInt32(Index) - 1];

        /// <summary>
        /// Type is ignored in this stub, so a folder never gets a kind; Outlook uses Type to choose
        /// what kind of folder to create.
        /// </summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            if (List.Any(f => f.Name == Name))
                throw new COMException("A folder named " + Name + " already exists.");
            var folder = new MAPIFolder(Name);
            List.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class View
    {
        /// <summary>Nothing is drawn here, so applying a view changes nothing.</summary>
        public void Apply() { }

        /// <summary>
        /// Save does nothing in this stub, so view changes are never stored; Outlook saves the view
        /// with its folder.
        /// </summary>
        public void Save() { }
    }

    public class TableView : View
    {
        public ViewFields ViewFields { get; } = new ViewFields();
    }

    public class ViewFields : IEnumerable
    {
        private readonly List<ViewField> _fields =
            new[] { "Importance", "Icon", "Attachment", "From", "Subject", "Received", "Size" }
                .Select(n => new ViewField(n)).ToList();

        public int Count => _fields.Count;

        /// <summary>1-based, as in Outlook.</summary>
        public ViewField this[object Index] => _fields[Convert.ToInt32(Index) - 1];

        public ViewField Add(string PropertyName)
        {
            if (_fields.Any(f => f.ViewXMLSchemaName == PropertyName))
                throw new COMException("The field " + PropertyName + " is already in the view.");
            var field = new ViewField(PropertyName);
            _fields.Add(field);
            return field;
        }

        public void Remove(object Index) => _fields.RemoveAt(Convert.ToInt32(Index) - 1);

        public IEnumerator GetEnumerator() => _fields.GetEnumerator();
    }

    public class ViewField
    {
        internal ViewField(string name) { ViewXMLSchemaName = name; }

        public string ViewXMLSchemaName { get; }
        public ColumnFormat ColumnFormat { get; } = new ColumnFormat();
    }

    public class ColumnFormat
    {
        public int Width { get; set; } = 10;
    }

    public class MailItem
    {
        internal MAPIFolder Folder;
        private readonly MAPIFolder _target;

        internal MailItem(MAPIFolder target)
        {
            _target = target;
            Attachments = new Attachments(this);
        }

        public event ItemEvents_10_BeforeAttachmentPreviewEventHandler BeforeAttachmentPreview;
        public event ItemEvents_10_BeforeAttachmentReadEventHandler BeforeAttachmentRead;

        /// <summary>Set by the first Save.</summary>
        public string EntryID { get; private set; }
        public string SenderEmailType { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderName { get; set; }
        public string SentOnBehalfOfName { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatPlain;
        public bool Sent { get; set; }
        public bool UnRead { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime ReceivedTime { get; set; }
        public Attachments Attachments { get; }

        /// <summary>The first save gives the mail its EntryID and puts it into its folder.</summary>
        public void Save()
        {
            // Later saves return here and write nothing; Outlook writes the item again on each
            // Save. In this stub the properties already live on the object, so no change is lost.
            if (EntryID != null)
                return;
            EntryID = NameSpace.NewId();
            Folder = _target;
            Folder.ItemList.Add(this);
        }

        /// <summary>
        /// This stub removes the mail outright, while Outlook moves a mail from an ordinary folder
        /// to Deleted Items. EntryID stays set, so a later Save does not put the mail back.
        /// </summary>
        public void Delete()
        {
            Folder?.ItemList.Remove(this);
            Folder = null;
        }

        /// <summary>
        /// What Outlook does when the user opens (read) or previews an attachment: it raises the
        /// mail's event first and goes on only when no handler cancels.
        /// </summary>
        public bool OpenAttachment(Attachment attachment, bool preview)
        {
            var cancel = false;
            if (preview)
                BeforeAttachmentPreview?.Invoke(attachment, ref cancel);
            else
                BeforeAttachmentRead?.Invoke(attachment, ref cancel);
            return !cancel;
        }
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<Attachment> List = new List<Attachment>();
        private readonly MailItem _parent;

        internal Attachments(MailItem parent) { _parent = parent; }

        /// <summary>1-based, as in Outlook.</summary>
        public Attachment this[object Index] => List[Convert.ToInt32(Index) - 1];

        /// <summary>Attaches the file at the given path; its bytes are read now.</summary>
        public Attachment Add(object Source) =>
            Add(File.ReadAllBytes((string)Source), Path.GetFileName((string)Source));

        internal Attachment Add(byte[] data, string fileName)
        {
            var attachment = new Attachment(_parent, data) { FileName = fileName, DisplayName = fileName };
            List.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class Attachment
    {
        internal Attachment(MailItem parent, byte[] data)
        {
            Parent = parent;
            Data = data;
        }

        internal readonly byte[] Data;

        public MailItem Parent { get; }
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        public int Size => Data.Length;

        /// <summary>1-based position among the mail's attachments.</summary>
        public int Index => Parent.Attachments.List.IndexOf(this) + 1;

        public void SaveAsFile(string Path) => File.WriteAllBytes(Path, Data);

        public void Delete() => Parent.Attachments.List.Remove(this);
    }
}
