/*
 * Checks how attachments of search results, which arrive as placeholders, drive the ribbon's
 * download controls, and how the add-in reacts to Outlook events: a selection, a second window, an
 * added store and an existing folder with the archive folder's name. Most tests run commands
 * through the shared AddInSession. The last starts Host.exe as a separate process so the add-in
 * starts afresh with a changed folder name.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Placeholder attachments of search results, downloaded on demand, and the add-in's Outlook
    /// event handlers.
    /// </summary>
    [Collection("AddIn")]
    public class ArchiveResultsTests
    {
        /// <summary>
        /// Shared with AddInTests through the same xUnit collection, so state carries over between
        /// tests.
        /// </summary>
        private readonly AddInSession _addIn = AddInSession.Instance;

        /// <summary>Results: 1. Quarterly budget review (budget-q1.csv, notes.txt), 2. a reply without attachments, 3. Holiday schedule (schedule.txt).</summary>
        private void SearchBudget() => _addIn.Search("budget", "2024-01-01");

        [Fact]
        public void SelectingAResultListsItsPendingAttachments()
        {
            SearchBudget();
            // Selecting a result lists its placeholder attachments in the drop-down, with All
            // attachments unticked.
            _addIn.Run("select 1");
            var ribbon = _addIn.Ribbon();
            Assert.Contains("DlAttmntDropDown \"Attachment\" items=[budget-q1.csv|notes.txt]", ribbon);
            Assert.False(_addIn.Has("DlAttmntDropDown", "disabled"));
            Assert.Contains("DlAttmntButton \"Download Attachment\"\n", ribbon);
            Assert.Contains("AllAttmntsCheckBox \"All attachments\" unchecked\n", ribbon);
            // The second result has no attachments, so download is disabled.
            _addIn.Run("select 2");
            Assert.True(_addIn.Has("DlAttmntButton", "disabled"));

            _addIn.Run("select 1");
            // A Redemption session on Outlook's own MAPI session adds a plain mail to the Inbox
            // that the add-in did not make.
            var rdo = RedemptionLoader.new_RDOSession();
            rdo.MAPIOBJECT = _addIn.Host.Application.Session.MAPIOBJECT;
            _addIn.Run("goto Inbox");
            var mail = rdo.GetFolderFromID(_addIn.Host.Application.ActiveExplorer().CurrentFolder.EntryID).Items.Add("IPM.Note");
            mail.Subject = "Hello";
            mail.Save();
            // Selecting that mail, not an archive result, disables both download controls.
            _addIn.Run("select 1");
            Assert.True(_addIn.Has("DlAttmntButton", "disabled"));
            Assert.True(_addIn.Has("AllAttmntsCheckBox", "disabled"));
        }

        [Fact]
        public void DownloadReplacesThePickedPlaceholderOrAllOfThem()
        {
            SearchBudget();
            _addIn.Run("select 1");
            // Downloading the picked name replaces its 0-byte placeholder with the 28-byte file
            // and drops the name from the drop-down.
            _addIn.Run("pick DlAttmntDropDown notes.txt");
            _addIn.Run("click DlAttmntButton");
            Assert.Contains("Attachments: budget-q1.csv (0 bytes), notes.txt (28 bytes)\n", _addIn.Run("list"));
            Assert.Contains("items=[budget-q1.csv]", _addIn.Ribbon());

            // With All attachments ticked the rest are downloaded; a replaced attachment is listed
            // after the kept ones, so budget-q1.csv now comes behind notes.txt, and the empty
            // drop-down is disabled.
            _addIn.Run("click AllAttmntsCheckBox");
            _addIn.Run("click DlAttmntButton");
            Assert.Contains("Attachments: notes.txt (28 bytes), budget-q1.csv (40 bytes)\n", _addIn.Run("list"));
            Assert.Contains("DlAttmntDropDown \"Attachment\" items=[] selected=\"\" disabled\n", _addIn.Ribbon());

            // Selecting 3, then 1, then 3 again shows the list is rebuilt on each selection, with
            // the first pending name selected.
            _addIn.Run("select 3");
            _addIn.Run("select 1");
            _addIn.Run("select 3");
            Assert.Contains("DlAttmntDropDown \"Attachment\" items=[schedule.txt] selected=\"schedule.txt\"\n", _addIn.Ribbon());
        }

        [Fact]
        public void APlaceholderIsRefusedUntilItIsDownloaded()
        {
            SearchBudget();
            _addIn.Run("select 1");
            // Opening or previewing a placeholder is cancelled with a message, which Dismiss
            // closes.
            Assert.Equal("Opening of notes.txt was cancelled.\n", _addIn.Run("open 2", _addIn.Dismiss));
            Assert.StartsWith("Attachment not yet downloaded.", _addIn.Messages.Single());
            Assert.Equal("Preview of budget-q1.csv was cancelled.\n", _addIn.Run("preview 1", _addIn.Dismiss));
            Assert.StartsWith("Attachment not yet downloaded.", _addIn.Messages.Single());

            _addIn.Run("pick DlAttmntDropDown notes.txt");
            _addIn.Run("click DlAttmntButton");
            var opened = _addIn.Run("open 2");
            Assert.StartsWith("Opened notes.txt (28 bytes) as ", opened);
            // Splitting at the first " as ", into at most two parts, leaves the path of the
            // written file, which holds the downloaded text.
            Assert.Equal("Remember the travel budget.\n", File.ReadAllText(opened.Trim().Split(new[] { " as " }, 2, System.StringSplitOptions.None)[1]));
        }

        [Fact]
        public void ASecondWindowIsWarnedOf()
        {
            // Opening a second window raises a warning.
            _addIn.Run("window", _addIn.Dismiss);
            Assert.StartsWith("Another instance of Outlook has been already running.", _addIn.Messages.Single());
        }

        [Fact]
        public void AnAddedStoreGetsTheArchiveFolder()
        {
            // A store added while running gets the archive folder with the same 8 view columns as
            // at start.
            Assert.Equal("Added the store Backup: Archive Search\n", _addIn.Run("addstore Backup"));
            var store = _addIn.Host.Application.Session.Stores.Cast<Store>().Last();
            var view = (TableView)store.GetRootFolder().Folders["Archive Search"].CurrentView;
            Assert.Equal(8, view.ViewFields.Count);
        }

        [Fact]
        public void StartReusesAFolderOfTheArchiveFoldersName()
        {
            // The archive folder takes the name of the existing Inbox for this test; the finally
            // block sets it back to null so later tests see the usual name.
            AddInSession.SetFolderName("Inbox");
            string output;
            try
            {
                // A separate Host.exe under mono loads the add-in anew, so the changed name is
                // seen at start.
                var start = new ProcessStartInfo("mono", Path.Combine(Path.GetDirectoryName(typeof(AddInSession).Assembly.Location), "Host.exe"))
                {
                    RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
                };
                using (var host = Process.Start(start))
                {
                    // Closing standard input ends the command stream, and reading all output
                    // before WaitForExit keeps the child from blocking on a full output pipe.
                    host.StandardInput.Write("list\nribbon\nquit\n");
                    host.StandardInput.Close();
                    output = host.StandardOutput.ReadToEnd();
                    host.WaitForExit();
                }
            }
            finally
            {
                AddInSession.SetFolderName(null);
            }
            // No failure in the output and the Inbox listed as an empty folder show that start
            // used the existing folder; the Account Settings line shows the ribbon loaded.
            Assert.DoesNotContain("failed", output);
            Assert.Contains("Inbox: 0 mails\n", output);
            Assert.Contains("AccountSettingsButton \"Account Settings\"\n", output);
        }
    }
}
