/*
 * Drives the add-in through the shared AddInSession: Run sends a command such as "click X", "list"
 * or "select 1" and hands each dialog it opens, in order, to the given callbacks. Ribbon and Has
 * read the ribbon as text lines of name, quoted label and flags, while Settings and the Outlook
 * objects under Host show what a job stored. All tests share one session, so state one test
 * leaves, such as saved credentials or the page size, is seen by the next; the xUnit collection
 * keeps them from running at the same time.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using static Tests.AddInSession;

namespace Tests
{
    /// <summary>
    /// The add-in's jobs, run from the Outlook stand-in against the archive stand-in.
    /// </summary>
    [Collection("AddIn")]
    public class AddInTests
    {
        /// <summary>
        /// One instance serves the whole collection, and nothing here resets it between tests.
        /// </summary>
        private readonly AddInSession _addIn = Instance;

        [Fact]
        public void StartCreatesTheArchiveFolderAndWaitsForCredentials()
        {
            // The archive folder is looked for under the root of the first store only.
            var root = _addIn.Host.Application.Session.Stores.Cast<Store>().First().GetRootFolder();
            var view = (TableView)root.Folders["Archive Search"].CurrentView;
            Assert.Equal(new[] { "Icon", "Attachment", "From", "To", "Subject", "Sent", "Received", "Size" },
                view.ViewFields.Cast<ViewField>().Select(f => f.ViewXMLSchemaName));
            // The newline right after the label asserts the button carries no flag, while New
            // Search stays disabled until credentials are saved.
            Assert.Contains("AccountSettingsButton \"Account Settings\"\n", _addIn.StartRibbon);
            Assert.Contains("NewSearchButton \"New Search\" disabled", _addIn.StartRibbon);
        }

        [Fact]
        public void AccountSettingsShowTheValuesAndOkSavesThem()
        {
            // The callback fills the settings dialog and presses OK, which closes it before Run
            // returns.
            _addIn.Run("click AccountSettingsButton", form =>
            {
                Find<TextBox>(form, "UserNameBox").Text = "alice";
                Find<TextBox>(form, "PasswordBox").Text = "secret";
                Find<ComboBox>(form, "ResultsPerLoadList").SelectedItem = "75";
                Click(form, "OkButton");
            });
            var saved = Settings();
            Assert.Equal("alice", saved["UserName"]);
            Assert.Equal("secret", BriteLix.ArchivedSearch.UserAccount.DecryptText((string)saved["Password"]));
            // The stored password is Base64 text decoding to 256 bytes, so the typed text is not
            // what is kept; the check above shows it still decrypts to it.
            Assert.Equal(256, System.Convert.FromBase64String((string)saved["Password"]).Length);
            Assert.Equal(75, saved["ResultsPerLoad"]);
            string shown = null;
            _addIn.Run("click AccountSettingsButton", form =>
            {
                shown = string.Join("|", Find<TextBox>(form, "UserNameBox").Text, Find<TextBox>(form, "PasswordBox").Text,
                    Find<TextBox>(form, "ArchiveServerName").Text, Find<PictureBox>(form, "UnsecureIcon").Visible,
                    Find<PictureBox>(form, "SecureIcon").Visible, Find<ComboBox>(form, "ResultsPerLoadList").SelectedItem);
                // Putting the page size back to 25 leaves the shared session with the size that
                // GetMoreResultsLoadsTheNextPageUntilAllAreLoaded expects.
                Find<ComboBox>(form, "ResultsPerLoadList").SelectedItem = "25";
                Click(form, "OkButton");
            });
            Assert.Equal("alice|secret|" + _addIn.Archive.Url.Split('/')[2] + "|True|False|75", shown);
            // Once credentials are saved, New Search loses its disabled flag.
            Assert.Contains("NewSearchButton \"New Search\"\n", _addIn.Ribbon());
        }

        [Fact]
        public void TestConnectionTellsAKnownUserFromARefusedOne()
        {
            // Each Test Connection click opens a message box, so every dialog callback is followed
            // by Dismiss, which closes it and records its text in Messages; Cancel at the end
            // closes the dialog without saving.
            _addIn.Run("click AccountSettingsButton", form =>
            {
                Find<TextBox>(form, "UserNameBox").Text = "alice";
                Find<TextBox>(form, "PasswordBox").Text = "secret";
                Click(form, "TestConnectionButton");
            }, _addIn.Dismiss, form =>
            {
                Find<TextBox>(form, "UserNameBox").Text = "mallory";
                Click(form, "TestConnectionButton");
            }, _addIn.Dismiss, form =>
            {
                Find<TextBox>(form, "UserNameBox").Text = "alice";
                Find<TextBox>(form, "PasswordBox").Text = "";
                Click(form, "TestConnectionButton");
            }, _addIn.Dismiss, form => Click(form, "CancelFormButton"));
            // Messages keep the order of the three clicks: the known user passes, a refused user
            // name fails, and an empty password fails too.
            Assert.Equal("Connection succeeded.", _addIn.Messages[0]);
            Assert.StartsWith("Connection failed.", _addIn.Messages[1]);
            Assert.StartsWith("Connection failed.", _addIn.Messages[2]);
        }
    
        [Fact]
        public void NewSearchOpensTheArchiveFolderWithTheServersFoldersAndClearsTheResults()
        {
            // A search first, so there are results for New Search to clear.
            _addIn.Search("budget", "2024-01-01");
            _addIn.Run("click NewSearchButton");
            Assert.Equal("Archive Search: 0 mails\n", _addIn.Run("list"));
            var ribbon = _addIn.Ribbon();
            // The folder list is the server's folders behind a selected "[All folders]" entry; the
            // counts go back to N/A while the search text is kept.
            Assert.Contains("items=[[All folders]|Inbox|Projects|Sent Items] selected=\"[All folders]\"\n", ribbon);
            Assert.Contains("TotalResultsLabel \"Total messages: N/A\"\n", ribbon);
            Assert.Contains("CurrentlyLoadedLabel \"Currently loaded: N/A\"\n", ribbon);
            Assert.Contains("SearchText \"Text:\" text=\"budget\"\n", ribbon);
            Assert.Contains("SearchButton \"Search Archive\"\n", ribbon);
        }

        [Fact]
        public void SearchLoadsTheResultsAsMails()
        {
            // Only the recipients box is ticked, so the text is matched against recipients between
            // the two dates.
            _addIn.Search("alice", "2024-01-01", "2024-12-31", boxes: "RecipientsCheckBox");
            var list = _addIn.Run("list");
            Assert.StartsWith("Archive Search: 4 mails\n1. From: bob@example.com | To: alice@example.com | Subject: Quarterly budget review", list);
            // Attachments of results arrive with 0 bytes; their content is fetched only on
            // download.
            Assert.Contains("Attachments: budget-q1.csv (0 bytes), notes.txt (0 bytes)\n", list);
            var mails = _addIn.Host.Application.ActiveExplorer().CurrentFolder.Items.ToList();
            // The server's sent time of 09:15 UTC is shown converted to the local time zone.
            Assert.Equal(new System.DateTime(2024, 3, 4, 9, 15, 0, System.DateTimeKind.Utc).ToLocalTime(), mails[0].SentOn);
            // An HTML body stays HTML, and CC and plain-text bodies are copied onto the mails.
            Assert.Equal(OlBodyFormat.olFormatHTML, mails[1].BodyFormat);
            Assert.Contains("<b>noon</b>", mails[1].HTMLBody);
            Assert.Equal("bob@example.com", mails[1].CC);
            Assert.Equal("Your ticket about the mail server has been closed.", mails[3].Body);
            var ribbon = _addIn.Ribbon();
            Assert.Contains("\"Total messages: 4\"", ribbon);
            Assert.Contains("\"Currently loaded: 4\"", ribbon);
        }

        [Fact]
        public void SearchInAFolderKeepsToIt()
        {
            _addIn.Search("budget", "2024-01-01", folder: "Projects");
            // Of the budget results only the one filed in Projects is loaded.
            Assert.Equal(new[] { "Re: Project Falcon kickoff" }, _addIn.Host.Application.ActiveExplorer().CurrentFolder.Items.Select(m => m.Subject));
        }

        [Fact]
        public void EachInputErrorIsShownAndSearchesNothing()
        {
            // Messages holds only what the last run showed, so Single checks each input error
            // alone.
            _addIn.Search("", "2024-01-01", answers: _addIn.Dismiss);
            Assert.Equal("Search Text is empty.", _addIn.Messages.Single());
            // Month 13 makes the date invalid even though it has the YYYY-MM-DD shape.
            _addIn.Search("budget", "2024-13-01", answers: _addIn.Dismiss);
            Assert.Equal("Search date is invalid or in incorrect format (YYYY-MM-DD).", _addIn.Messages.Single());
            _addIn.Search("budget", "2024-06-01", "2024-05-01", answers: _addIn.Dismiss);
            Assert.Equal("From date cannot be after To date.", _addIn.Messages.Single());
            // An empty boxes argument leaves every inclusion box unticked.
            _addIn.Search("budget", "2024-01-01", boxes: "", answers: _addIn.Dismiss);
            Assert.Equal("None of Search Inclusion is specified.", _addIn.Messages.Single());
            // No mail loaded and a total still N/A show that none of the four searches was run.
            Assert.Equal("Archive Search: 0 mails\n", _addIn.Run("list"));
            Assert.Contains("\"Total messages: N/A\"", _addIn.Ribbon());
        }

        [Fact]
        public void GetMoreResultsLoadsTheNextPageUntilAllAreLoaded()
        {
            // 30 results with a page size of 25 give a first page of 25.
            _addIn.Search("weekly report", "2025-01-01", boxes: "SubjectCheckBox");
            var ribbon = _addIn.Ribbon();
            Assert.Contains("\"Total messages: 30\"", ribbon);
            Assert.Contains("\"Currently loaded: 25\"", ribbon);
            Assert.Contains("GetMoreButton \"Get more results\"\n", ribbon);
            // While more pages remain, Search Archive is hidden and disabled and Get more takes
            // its place.
            Assert.Contains("SearchButton \"Search Archive\" disabled hidden", ribbon);
            // The second page holds the remaining 5, so 25 + 5 = 30 are loaded and Get more turns
            // disabled.
            _addIn.Run("click GetMoreButton");
            Assert.StartsWith("Archive Search: 30 mails", _addIn.Run("list"));
            Assert.Contains("\"Currently loaded: 30\"", _addIn.Ribbon());
            Assert.True(_addIn.Has("GetMoreButton", "disabled"));
        }

        [Fact]
        public void CalendarsFillTheDateBoxesAndAnUncheckedToBoxReadsLatest()
        {
            _addIn.NewSearch();
            // On OK the calendar dialog writes the picked date into the From box in yyyy-mm-dd
            // form.
            _addIn.Run("click FromDatePickerButton", form =>
            {
                Find<MonthCalendar>(form, "Month_Calendar").SetDate(new System.DateTime(2024, 2, 3));
                Click(form, "OkButton");
            });
            // The shared session may leave CheckBoxTo ticked or not; unticking first and ticking
            // after leaves it ticked whatever its start.
            if (_addIn.Has("CheckBoxTo", "checked"))
                _addIn.Run("click CheckBoxTo");
            _addIn.Run("click CheckBoxTo");
            _addIn.Run("click ToDatePickerButton", form =>
            {
                Find<MonthCalendar>(form, "Month_Calendar").SetDate(new System.DateTime(2024, 2, 10));
                Click(form, "OkButton");
            });
            var ribbon = _addIn.Ribbon();
            Assert.Contains("EditBoxFrom \"From Date (yyyy-mm-dd):\" text=\"2024-02-03\"\n", ribbon);
            Assert.Contains("EditBoxTo \"To Date (yyyy-mm-dd):\" text=\"2024-02-10\"\n", ribbon);
            // Unticking To replaces its date with "Latest" and disables both the box and its
            // calendar button.
            _addIn.Run("click CheckBoxTo");
            Assert.Contains("EditBoxTo \"To Date (yyyy-mm-dd):\" text=\"Latest\" disabled\n", _addIn.Ribbon());
            Assert.True(_addIn.Has("ToDatePickerButton", "disabled"));
        }
    }
}
