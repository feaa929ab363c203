// Stand-in for the RDO mail library (namespace Redemption), which can't be had here. It works on
// the Outlook stand-in's in-memory store (Outlook.cs): an RDO session attaches to the stores that
// NameSpace.MAPIOBJECT hands out, and a mail that RDO adds is the MailItem that Outlook finds.
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    /// <summary>
    /// The RDO objects here are thin views over the Outlook objects: RDOMail reads and writes the
    /// MailItem it wraps, and each id lookup builds a new wrapper around the folder or store it
    /// finds.
    /// </summary>
    public enum TxStoreKind
    {
        skPstUnicode = 2,
        skPrimaryExchangeMailbox = 3,
        skDelegateExchangeMailbox = 4
    }

    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession() => new RDOSession();
    }

    public class RDOSession
    {
        private Stores _stores;

        /// <summary>Attaching to Outlook's session handle makes both see the same stores.</summary>
        public object MAPIOBJECT
        {
            get => _stores;
            set => _stores = (Stores)value;
        }

        /// <summary>Null when no folder has that id.</summary>
        public RDOFolder GetFolderFromID(string EntryIDFolder)
        {
            var folder = _stores?.AllFolders().FirstOrDefault(f => f.EntryID == EntryIDFolder);
            return folder == null ? null : new RDOFolder(folder);
        }

        /// <summary>
        /// An unknown id gives null in this stub; RDO raises an error instead.
        /// </summary>
        public RDOStore GetStoreFromID(string EntryID)
        {
            var store = _stores?.List.FirstOrDefault(s => s.StoreID == EntryID);
            return store == null ? null : new RDOStore(store);
        }
    }

    public class RDOStore
    {
        internal RDOStore(Store store)
        {
            StoreKind = store.Kind;
            Default = store.IsDefault;
            StoreAccount = new RDOAccount { Name = store.AccountName ?? "" };
        }

        public TxStoreKind StoreKind { get; }
        public bool Default { get; }
        public RDOAccount StoreAccount { get; }
    }

    public class RDOAccount
    {
        public string Name { get; internal set; }
    }

    public class RDOFolder
    {
        internal RDOFolder(MAPIFolder folder) { Items = new RDOItems(folder); }

        public RDOItems Items { get; }
    }

    public class RDOItems
    {
        private readonly MAPIFolder _folder;

        internal RDOItems(MAPIFolder folder) { _folder = folder; }

        public int Count => _folder.ItemList.Count;

        /// <summary>1-based, as in RDO.</summary>
        public RDOMail this[int Index] => new RDOMail(_folder.ItemList[Index - 1]);

        /// <summary>A new mail of the folder; it joins the folder when it is first saved.</summary>
        public RDOMail Add(object Type = null) => new RDOMail(new MailItem(_folder));
    }

    public class RDOMail
    {
        private readonly MailItem _mail;

        internal RDOMail(MailItem mail)
        {
            _mail = mail;
            Attachments = new RDOAttachments(mail);
        }

        public RDOAttachments Attachments { get; }
        public string EntryID => _mail.EntryID;
        public string SenderEmailType { get => _mail.SenderEmailType; set => _mail.SenderEmailType = value; }
        public string SenderEmailAddress { get => _mail.SenderEmailAddress; set => _mail.SenderEmailAddress = value; }
        public string SenderName { get => _mail.SenderName; set => _mail.SenderName = value; }
        public string SentOnBehalfOfName { get => _mail.SentOnBehalfOfName; set => _mail.SentOnBehalfOfName = value; }
        public string To { get => _mail.To; set => _mail.To = value; }
        public string CC { get => _mail.CC; set => _mail.CC = value; }
        public string BCC { get => _mail.BCC; set => _mail.BCC = value; }
        public string Subject { get => _mail.Subject; set => _mail.Subject = value; }
        public string Body { get => _mail.Body; set => _mail.Body = value; }
        public string HTMLBody { get => _mail.HTMLBody; set => _mail.HTMLBody = value; }
        public int BodyFormat { get => (int)_mail.BodyFormat; set => _mail.BodyFormat = (OlBodyFormat)value; }
        public bool Sent { get => _mail.Sent; set => _mail.Sent = value; }
        public bool UnRead { get => _mail.UnRead; set => _mail.UnRead = value; }
        public System.DateTime SentOn { get => _mail.SentOn; set => _mail.SentOn = value; }
        public System.DateTime ReceivedTime { get => _mail.ReceivedTime; set => _mail.ReceivedTime = value; }

        public void Save() => _mail.Save();

        public void Delete() => _mail.Delete();
    }

    public class RDOAttachments
    {
        private readonly MailItem _mail;

        internal RDOAttachments(MailItem mail) { _mail = mail; }

        /// <summary>Attaches the given bytes.</summary>
        public RDOAttachment Add(object Source) => new RDOAttachment(_mail.Attachments.Add((byte[])Source, null));
    }

    public class RDOAttachment
    {
        private readonly Attachment _attachment;

        internal RDOAttachment(Attachment attachment) { _attachment = attachment; }

        public string FileName { get => _attachment.FileName; set => _attachment.FileName = value; }
        public string DisplayName { get => _attachment.DisplayName; set => _attachment.DisplayName = value; }
    }
}
