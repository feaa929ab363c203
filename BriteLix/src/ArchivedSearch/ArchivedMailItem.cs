using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ErgoRestLib.Api;
using ErgoRestLib.Model;
using ErgoRestLib.Model.Enum;
using BriteLix.RestServices;
using log4net;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using Exception = System.Exception;
using MailItem = Microsoft.Office.Interop.Outlook.MailItem;
using Message = ErgoRestLib.Model.Message;

namespace BriteLix.ArchivedSearch
{
    public partial class ArchivedMailItem
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A dictionary to keep track of attachments also the mail entry id
        /// so that the attachments can be marked if they are not downloaded yet
        /// </summary>
        private static readonly Dictionary<string, List<AttachmentInfo>> MailAttachmentTable =
            new Dictionary<string, List<AttachmentInfo>>();

        /// <summary>
        /// This dictonary keeps track of mail items that have already been hooked with attachment open event
        /// </summary>
        private static readonly Dictionary<string, MailItem> MailAttachmentListeners =
            new Dictionary<string, MailItem>();

        /// <summary>
        /// Loads one page of results for the current search into the archive folder and updates the
        /// ribbon counters. A FolderId of 0 searches without a folder; any other value searches
        /// inside that folder. CurrentCount is the offset and Size is the page size.
        /// </summary>
        public static void SearchArchive()
        {
            try
            {
                var info = Globals.ThisAddIn.ArchivedSearchInfo;
                var currentSearchInfo = info.CurrentSearchInfo;

                MessagePage messagePage;
                int total;
                int resultSetCount;

                if (currentSearchInfo.FolderId == 0)
                {
                    var service = RestServicesHub.GetMessagesSearchService(info.ApiClient);
                    messagePage = service.Search(currentSearchInfo.CurrentCount,
                        currentSearchInfo.Size, currentSearchInfo.SearchQuery);
                }
                else
                {
                    var service = RestServicesHub.GetFolderMessagesSearchService(info.ApiClient);
                    messagePage = service.Search(currentSearchInfo.FolderId, currentSearchInfo.CurrentCount,
                        currentSearchInfo.Size, currentSearchInfo.SearchQuery);
                }

                // A missing total is reported as 0.
                total = (int) (messagePage.Total ?? 0);
                resultSetCount = messagePage.Documents.Count;

                if (resultSetCount > 0)
                {
                    AddItems(messagePage.Documents);
                }

                Globals.Ribbons.ArchiveRibbon.UpdateResultCounters(resultSetCount, total);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                MessageBox.Show(ex.Message, "Archive Search", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts the items in the archive folder through RDO. Returns 0 if the folder cannot be
        /// resolved.
        /// </summary>
        public static int GetExistingItemCount()
        {
            var archiveSearchInfo = Globals.ThisAddIn.ArchivedSearchInfo;
            var archiveFolder = archiveSearchInfo.RdoSession.GetFolderFromID(archiveSearchInfo.ArchiveFolder.EntryID);
            return archiveFolder?.Items.Count ?? 0;
        }

        public static void UnloadAllItems()
        {
            var archiveSearchInfo = Globals.ThisAddIn.ArchivedSearchInfo;
            var archiveFolder = archiveSearchInfo.RdoSession.GetFolderFromID(archiveSearchInfo.ArchiveFolder.EntryID);
            if (archiveFolder == null)
                return;

            // Remove all mail items in the archive folder
            var collection = archiveFolder.Items;
            // Goes backwards because the collection is 1-based and shrinks on each delete. Going
            // forwards would skip items.
            for (var i = collection.Count; i > 0; i--)
            {
                collection[i].Delete();
            }

            // Clear the dictionary that keeps track of attachmnents 
            MailAttachmentTable.Clear();
            // and clear the master list
            MailAttachmentListeners.Clear();
        }

        /// <summary>
        /// Creates one local message per archive result in the archive folder. Nothing is added
        /// when the folder is not set or RDO cannot open it.
        /// </summary>
        public static void AddItems(List<Message> archiveMessages)
        {
            var folder = Globals.ThisAddIn.ArchivedSearchInfo.ArchiveFolder;

            if (folder == null) return;
            try
            {
                var rdoFolder =
                    Globals.ThisAddIn.ArchivedSearchInfo.RdoSession.GetFolderFromID(folder.EntryID);
                if (rdoFolder == null) return;

                foreach (var archiveMessage in archiveMessages)
                {
                    // Created through RDO; the sender, Sent flag and times are then set directly
                    // on the item.
                    var rdoMailItem = rdoFolder.Items.Add("IPM.Note");
                    rdoMailItem.SenderEmailType = "SMTP";
                    rdoMailItem.SenderEmailAddress = archiveMessage.From;
                    rdoMailItem.SenderName = archiveMessage.From;
                    rdoMailItem.SentOnBehalfOfName = archiveMessage.From;

                    // Recipient lists are joined with ';', so ["a@x", "b@y"] becomes "a@x;b@y".
                    rdoMailItem.To = string.Join(";", archiveMessage.To);
                    rdoMailItem.CC = string.Join(";", archiveMessage.Cc);
                    rdoMailItem.BCC = string.Join(";", archiveMessage.Bcc);
                    rdoMailItem.Subject = archiveMessage.Subject;
                    rdoMailItem.Sent = true;
                    rdoMailItem.UnRead = true;

                    // Received time prefers the processed date and falls back to the archived
                    // date. If neither is present, it is left unset.
                    if (archiveMessage.ProcessedDate != null)
                        rdoMailItem.ReceivedTime = archiveMessage.ProcessedDate.Value.ToLocalTime();
                    else if (archiveMessage.ArchivedDatetime != null)
                        rdoMailItem.ReceivedTime = archiveMessage.ArchivedDatetime.Value.ToLocalTime();
                    if (archiveMessage.SentDate != null)
                        rdoMailItem.SentOn = archiveMessage.SentDate.Value.ToLocalTime();

                    // Only HTML content sets the HTML body and format; every other content type is
                    // stored as plain text.
                    if (archiveMessage.ContentType == ContentType.HtmlText)
                    {
                        rdoMailItem.HTMLBody = archiveMessage.Body;
                        rdoMailItem.BodyFormat = (int) OlBodyFormat.olFormatHTML;
                    }
                    else
                    {
                        rdoMailItem.Body = archiveMessage.Body;
                    }
                    var attachmentInfos = new List<AttachmentInfo>();
                    if (archiveMessage.Attachments.Count > 0)
                    {
                        for (var i = 0; i < archiveMessage.Attachments.Count; i++)
                        {
                            var attachment = archiveMessage.Attachments[i];
                            // Only attachments not flagged as inside the archive get an empty
                            // placeholder. attachmentInfos keeps the same order as the
                            // placeholders on the item, and every later index lookup relies on
                            // that.
                            if (!attachment.IsInsideArchive)
                            {
                                var attachmentInfo = new AttachmentInfo
                                {
                                    ArchiveMailId = archiveMessage.Id,
                                    AttachmentName = attachment.Name,
                                    Size = attachment.Size
                                };
                                attachmentInfos.Add(attachmentInfo);

                                //A byte array is required as a source to get this to work, so give it some dummy data
                                byte[] dummyData = new byte[0];

                                //create a new attachment from the RDOMail using the dummy data
                                RDOAttachment attach = rdoMailItem.Attachments.Add(dummyData);

                                //re-set the filename, or the data won't attach properly
                                attach.FileName = attachment.Name;
                                attach.DisplayName = attachment.Name;
                            }
                        }
                    }

                    // Saved before EntryID is read, because the entry ID used as the table key
                    // exists only after the first save.
                    rdoMailItem.Save();
                    // Messages without placeholders are not tracked, so their attachments are
                    // never blocked or downloaded.
                    if (attachmentInfos.Count == 0) continue;

                    // Dictionary.Add throws on a duplicate entry ID. The catch below would then
                    // stop the rest of this page from loading.
                    MailAttachmentTable.Add(rdoMailItem.EntryID, attachmentInfos);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                MessageBox.Show("Error while loading results.");
            }
        }

        /// <summary>
        /// Blocks previews of placeholders that have not been downloaded yet.
        /// </summary>
        private static void Before_AttachmentPreview(Microsoft.Office.Interop.Outlook.Attachment attachment, ref bool cancel)
        {
            // This event handler is attached to multiple open explorer windows for archive mail items. 
            // In order to determine if we should try and handle this attachment event, we need to make sure the explorer 
            // window is on the archive folder...
            var selectedFolder = Globals.ThisAddIn.Application.ActiveExplorer().CurrentFolder;
            if (selectedFolder == null || selectedFolder.EntryID != Globals.ThisAddIn.ArchivedSearchInfo.ArchiveFolder.EntryID)
                return;

            cancel = IsAttachmentNotDownloaded(attachment);
        }

        /// <summary>
        /// Same check as Before_AttachmentPreview, applied when an attachment is read.
        /// </summary>
        private static void Before_AttachmentRead(Microsoft.Office.Interop.Outlook.Attachment attachment, ref bool cancel)
        {
            // This event handler is attached to multiple open explorer windows for archive mail items. 
            // In order to determine if we should try and handle this attachment event, we need to make sure the explorer 
            // window is on the archive folder...
            var selectedFolder = Globals.ThisAddIn.Application.ActiveExplorer().CurrentFolder;
            if (selectedFolder == null || selectedFolder.EntryID != Globals.ThisAddIn.ArchivedSearchInfo.ArchiveFolder.EntryID)
                return;

            // if is not yet downloaded, cancel opening it
            cancel = IsAttachmentNotDownloaded(attachment);
        }

        /// <summary>
        /// Downloads every tracked attachment that is still pending. The finally block re-enables
        /// the ribbon even when the item or list is missing.
        /// </summary>
        public static void DownloadAllAttachments(string mailEntryId)
        {
            // Disable the download attachments button
            Globals.Ribbons.ArchiveRibbon.DisableAttachmentDownloadUi();
            List<AttachmentInfo> attachmentInfoList;
            MailAttachmentTable.TryGetValue(mailEntryId, out attachmentInfoList);

            try
            {
                var olNameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");

                var olMailItem = (MailItem) olNameSpace.GetItemFromID(mailEntryId);
                if (olMailItem == null || attachmentInfoList == null)
                    return;

                // Iterates a copy because DownloadAttachment removes entries from the original
                // list and re-adds them.
                var attachmentInfoListCopy = new List<AttachmentInfo>(attachmentInfoList);
                // Each download moves its entry and its attachment to the end. Pending entries
                // therefore always come before downloaded ones, and the one being fetched sits at
                // position count + 1 on the item.
                var count = 0;
                foreach (var attachmentInfo in attachmentInfoListCopy)
                {
                    if (attachmentInfo.Downloaded)
                    {
                        count += 1;
                        continue;
                    }

                    DownloadAttachment(olMailItem, attachmentInfo, count + 1, attachmentInfoList);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                MessageBox.Show(ex.Message, "Archive Search", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Globals.Ribbons.ArchiveRibbon.SetupAttachmentDownloadUi(mailEntryId, attachmentInfoList, true);
            }
        }

        /// <summary>
        /// Downloads one attachment. Its position on the item is its list index plus one, because
        /// COM collections are 1-based.
        /// </summary>
        public static void DownloadSelectedAttachment(string mailEntryId, AttachmentInfo attachmentInfo)
        {
            Globals.Ribbons.ArchiveRibbon.DisableAttachmentDownloadUi();
            List<AttachmentInfo> attachmentInfoList;
            MailAttachmentTable.TryGetValue(mailEntryId, out attachmentInfoList);

            try
            {
                var olNameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");

                var olMailItem = (MailItem) olNameSpace.GetItemFromID(mailEntryId);
                if (olMailItem == null || attachmentInfo == null || attachmentInfo.Downloaded) return;

                DownloadAttachment(olMailItem, attachmentInfo, attachmentInfoList.IndexOf(attachmentInfo) + 1,
                    attachmentInfoList);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                MessageBox.Show(ex.Message, "Archive Search", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Globals.Ribbons.ArchiveRibbon.SetupAttachmentDownloadUi(mailEntryId, attachmentInfoList, true);
            }
        }

        /// <summary>
        /// Replaces a placeholder with the real file: fetch the bytes, write a temp file, delete
        /// the placeholder, attach the file, delete the temp file, then save. The list entry is
        /// moved to the end because the new attachment is also added at the end, which keeps both
        /// orders the same.
        /// </summary>
        private static void DownloadAttachment(MailItem olMailItem, AttachmentInfo attachmentInfo, int index,
            List<AttachmentInfo> attachmentInfoList)
        {
            // Object index in Outlook COM's is 1 - based and not zero-based
            var olAttachment = olMailItem.Attachments[index];
            if (olAttachment == null) return;

            var archiveInfo = Globals.ThisAddIn.ArchivedSearchInfo;
            var attachmentDownloadService =
                RestServicesHub.GetAttachmentDownloadService(archiveInfo.ApiClient);
            var fileBytes = attachmentDownloadService.Download(attachmentInfo.ArchiveMailId, attachmentInfo.AttachmentName,
                attachmentInfo.Size, archiveInfo.UseNewApi);

            // The name is stripped of invalid characters so the temp path can be written. Each
            // temp file is deleted before the next download starts.
            var filePath = Path.Combine(Path.GetTempPath(), SanitizeFileName(attachmentInfo.AttachmentName));
            File.WriteAllBytes(filePath, fileBytes);

            // Delete the attachment
            olAttachment.Delete();
            // Remove the attachmentinfo from the list
            attachmentInfoList.RemoveAt(index - 1);

            // Re-attach the attachment and create new attachment info
            olAttachment = olMailItem.Attachments.Add(filePath);
            // Use the original display name
            olAttachment.DisplayName = attachmentInfo.AttachmentName;
            // Re-add the attachemntinfo
            attachmentInfoList.Add(attachmentInfo);

            // Remove file on the temp folder
            File.Delete(filePath);

            // Downloaded is set only after the item has been saved.
            olMailItem.Save();

            // Mark as downloaded
            attachmentInfo.Downloaded = true;
        }

        /// <summary>
        /// Removes invalid characters rather than replacing them, so "a:b?.txt" becomes "ab.txt".
        /// </summary>
        private static string SanitizeFileName(string filename)
        {
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            return new string(filename.Where(x => !invalidChars.Contains(x)).ToArray());
        }

        /// <summary>
        /// Returns true only for a tracked item whose matching entry is still pending, after
        /// telling the user. Untracked items are never blocked. The lookup by Index - 1 depends on
        /// the list order matching the attachment order.
        /// </summary>
        private static bool IsAttachmentNotDownloaded(Microsoft.Office.Interop.Outlook.Attachment attachment)
        {
            var olMailItem = attachment.Parent;
            List<AttachmentInfo> attachmentInfoList;
            MailAttachmentTable.TryGetValue(olMailItem.EntryID, out attachmentInfoList);

            if (attachmentInfoList == null) return false;

            var attachmentInfo = attachmentInfoList[attachment.Index - 1];

            if (attachmentInfo.Downloaded) return false;

            MessageBox.Show(
                "Attachment not yet downloaded. Please download using the Download Attachment button on the Archive Tab.",
                "Archive Search", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // cancel opening of attachment
            return true;
        }

        /// <summary>
        /// Call when item selection changed event is fired on the Outlook explorer
        /// </summary>
        /// <param name="olMailItem"></param>
        public static void ItemSelectionChange(MailItem olMailItem)
        {
            // Check if item selected is an actual mailitem and not a meeting or task
            List<AttachmentInfo> attachmentInfoList = null;
            string mailEntryId = null;
            // A null item, such as a meeting or task, passes a null entry ID and a null list to
            // the ribbon.
            if (olMailItem != null)
            {
                mailEntryId = olMailItem.EntryID;
                MailAttachmentTable.TryGetValue(mailEntryId, out attachmentInfoList);

                // Set up the attachment project events for this email 
                if (attachmentInfoList != null) SetupAttachmentEvents(olMailItem);
            }
            Globals.Ribbons.ArchiveRibbon.SetupAttachmentDownloadUi(mailEntryId, attachmentInfoList, false);
        }

        /// <summary>
        /// Hooks the mail's attachment preview and read events once per mail, keeping the mail in
        /// MailAttachmentListeners so that its handlers stay attached.
        /// </summary>
        private static void SetupAttachmentEvents(MailItem olMailItem)
        {
            if (MailAttachmentListeners.ContainsKey(olMailItem.EntryID))
                return;
            olMailItem.BeforeAttachmentPreview += Before_AttachmentPreview;
            olMailItem.BeforeAttachmentRead += Before_AttachmentRead;
            MailAttachmentListeners.Add(olMailItem.EntryID, olMailItem);
        }

        /// <summary>
        /// Logs the error and returns null on any failure, so callers must handle null.
        /// </summary>
        public static List<UserFolder> GetArchivedFolders()
        {
            try
            {
                var archiveInfo = Globals.ThisAddIn.ArchivedSearchInfo;
                var foldersService = new FoldersApi(archiveInfo.ApiClient);
                return foldersService.FoldersGet();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return null;
            }
        }
    }
}
