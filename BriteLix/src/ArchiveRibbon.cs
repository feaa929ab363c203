/*
 * Drives an archive mail search from the Outlook explorer ribbon. Clicking Search validates the
 * text, date range and field checkboxes, then stores a new CurrentSearchInfo on the add-in's
 * shared ArchivedSearchInfo before handing off to ArchivedMailItem.SearchArchive. The ribbon
 * switches between two states: DisableNewSearchUi unlocks the criteria for editing, and
 * EnableNewSearchUi locks them while results are shown, until New Search unlocks them again.
 * UpdateResultCounters adds each loaded batch to the counts kept on that shared search info and
 * swaps Search for Get More while results remain. Attachment controls are rebuilt per mail, and
 * saving account settings forces the folder list to reload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ErgoRestLib.Model;
using BriteLix.ArchivedSearch;
using BriteLix.Properties;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace BriteLix
{
    public partial class ArchiveRibbon
    {
        /// <summary>
        /// Used both to parse typed dates and to format picked dates, always with the invariant
        /// culture, so picker output parses back unchanged.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd";

        #region search

        private void ArchiveRibbon_Load(object sender, RibbonUIEventArgs e)
        {
        }

        private void SearchButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Only null or empty text is rejected; whitespace-only text passes on to the search.
            if (string.IsNullOrEmpty(SearchText.Text))
            {
                MessageBox.Show(@"Search Text is empty.", @"Archive Search", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            DateTime fromDate, toDate;
            try
            {
                // The From date is parsed as local midnight and then converted to UTC; an empty or
                // badly formatted box makes ParseDate throw, which is caught below.
                var fromDateNotUtc = ParseDate(EditBoxFrom.Text);
                fromDate = fromDateNotUtc.ToUniversalTime();
                if (CheckBoxTo.Checked)
                {
                    // When CheckBoxTo is unchecked the box holds "Latest", which would not parse,
                    // so today is used instead.
                    toDate = ParseDate(EditBoxTo.Text);
                }
                else
                {
                    toDate = DateTime.Today; //always use today if no end date specified
                }
                //make date from date to to date inclusive
                var toDateNotUtc = toDate.AddDays(1);
                // Moves the end to the last millisecond of the chosen day: a To date of day D
                // becomes D+1 00:00 minus 1 ms, i.e. D 23:59:59.999 local, so mail from the whole
                // end day is included.
                toDateNotUtc = toDateNotUtc.AddMilliseconds(-1);
                // Both bounds are computed on local days and only then converted to UTC, so the
                // range covers whole local days.
                toDate = toDateNotUtc.ToUniversalTime();
            }
            catch (Exception)
            {
                MessageBox.Show(@"Search date is invalid or in incorrect format (YYYY-MM-DD).", @"Archive Search",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Equal From and To dates pass, because To has already been moved to the end of its
            // day.
            if (fromDate > toDate)
            {
                MessageBox.Show(@"From date cannot be after To date.", @"Archive Search",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var searchCriteria = new SearchCriteria
            {
                SearchFor = SearchText.Text,
                SearchFrom = fromDate,
                SearchTo = toDate,
                InSender = SenderCheckBox.Checked,
                InRecipients = RecipientsCheckBox.Checked,
                InSubject = SubjectCheckBox.Checked,
                InBody = BodyCheckBox.Checked,
                InAttachment = AttachmentCheckBox.Checked
            };

            // At least one search field must be ticked; the check reads the criteria object just
            // built.
            if (!(searchCriteria.InSender || searchCriteria.InRecipients ||
                  searchCriteria.InBody || searchCriteria.InAttachment ||
                  searchCriteria.InSubject))
            {
                MessageBox.Show(@"None of Search Inclusion is specified.", @"Archive Search", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            var archivedSearchInfo = Globals.ThisAddIn.ArchivedSearchInfo;
            // Replacing CurrentSearchInfo drops the previous search's counters. Size is the page
            // size per load. The cast unboxes the folder item's Tag, which is long 0 for all
            // folders, otherwise the folder's Id.
            archivedSearchInfo.CurrentSearchInfo = new CurrentSearchInfo
            {
                Size = archivedSearchInfo.ResultsPerLoad,
                SearchCriteria = searchCriteria,
                FolderId = (long) FolderDropDown.SelectedItem.Tag,
                SearchQuery = searchCriteria.ToSearchQuery()
            };

            // Criteria are locked before the search starts so they cannot change between loads;
            // UpdateResultCounters later sets the Search and Get More buttons.
            EnableNewSearchUi();
            ArchivedMailItem.SearchArchive();
        }

        private void CheckTo_Click(object sender, RibbonControlEventArgs e)
        {
            // Passing non-null text clears "Latest" so a date can be typed when ticked; unticking
            // restores "Latest".
            SetEditBoxTo("");
        }

        #endregion

        #region new search

        private void NewSearchButton_Click(object sender, RibbonControlEventArgs e)
        {
            var archivedSearchInfo = Globals.ThisAddIn.ArchivedSearchInfo;
            // Switches the active explorer to the archive folder before its items are unloaded.
            Globals.ThisAddIn.Application.ActiveExplorer().CurrentFolder = archivedSearchInfo.ArchiveFolder;

            //check if folders need a refresh
            if (!archivedSearchInfo.FoldersLoaded)
            {
                // Folders are fetched only while FoldersLoaded is false; a null result leaves the
                // flag false, so the next New Search tries again.
                var userFolderList = ArchivedMailItem.GetArchivedFolders();
                if (userFolderList != null)
                {
                    PopulateFolders(userFolderList);
                    archivedSearchInfo.FoldersLoaded = true;
                }
            }
            // Clears loaded results and resets both counter labels to N/A before re-enabling the
            // criteria.
            ArchivedMailItem.UnloadAllItems();
            Globals.Ribbons.ArchiveRibbon.TotalResultsLabel.Label = @"Total messages: N/A";
            Globals.Ribbons.ArchiveRibbon.CurrentlyLoadedLabel.Label = @"Currently loaded: N/A";
            DisableNewSearchUi();
        }

        /// <summary>
        /// A null text keeps the To box's current contents when ticked, which DisableNewSearchUi
        /// relies on to restore a typed date; any non-null text clears it, whatever its value.
        /// </summary>
        private void SetEditBoxTo(string text)
        {
            if (CheckBoxTo.Checked)
            {
                if (text != null)
                    EditBoxTo.Text = @"";
                EditBoxTo.Enabled = true;
                ToDatePickerButton.Enabled = true;
            }
            else
            {
                EditBoxTo.Text = @"Latest";
                EditBoxTo.Enabled = false;
                ToDatePickerButton.Enabled = false;
            }
        }

        #region UiStates

        /// <summary>
        /// Returns the ribbon to the criteria-editing state; the To box and its picker follow
        /// CheckBoxTo through SetEditBoxTo, Get More is hidden and New Search is disabled.
        /// </summary>
        public void DisableNewSearchUi()
        {
            SearchText.Enabled = true;
            EditBoxFrom.Enabled = true;
            CheckBoxTo.Enabled = true;
            SetEditBoxTo(null);
            FromDatePickerButton.Enabled = true;

            SenderCheckBox.Enabled = true;
            SubjectCheckBox.Enabled = true;
            AttachmentCheckBox.Enabled = true;
            RecipientsCheckBox.Enabled = true;
            BodyCheckBox.Enabled = true;
            FolderDropDown.Enabled = true;


            SearchButton.Enabled = true;
            SearchButton.Visible = true;
            GetMoreButton.Visible = false;
            NewSearchButton.Enabled = false;
            AccountSettingsButton.Enabled = true;

        }

        /// <summary>
        /// Locks every criteria input and Account Settings; New Search is the only way back. Search
        /// stays visible but disabled until UpdateResultCounters decides which button to show.
        /// </summary>
        public void EnableNewSearchUi()
        {
            SearchText.Enabled = false;
            EditBoxFrom.Enabled = false;
            CheckBoxTo.Enabled = false;
            EditBoxTo.Enabled = false;
            FromDatePickerButton.Enabled = false;
            ToDatePickerButton.Enabled = false;
            EditBoxTo.Enabled = false;

            SenderCheckBox.Enabled = false;
            SubjectCheckBox.Enabled = false;
            AttachmentCheckBox.Enabled = false;
            RecipientsCheckBox.Enabled = false;
            BodyCheckBox.Enabled = false;
            FolderDropDown.Enabled = false;


            SearchButton.Enabled = false;
            SearchButton.Visible = true;
            GetMoreButton.Visible = false;
            GetMoreButton.Enabled = false;
            NewSearchButton.Enabled = true;
            AccountSettingsButton.Enabled = false;
        }

        #endregion

        #endregion

        #region get more

        private void GetMoreButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Continues with the CurrentSearchInfo stored by SearchButton_Click.
            ArchivedMailItem.SearchArchive();
        }

        #endregion

        #region account settings

        private void AccountSettingsButton_Click(object sender, RibbonControlEventArgs e)
        {
            var archivedSearchInfo = Globals.ThisAddIn.ArchivedSearchInfo;
            // The dialog is prefilled from the current settings; ResultsPerLoad is selected by its
            // string form, so it must match the list's item text.
            using var account = new UserAccountForm
            {
                UserNameBox = {Text = archivedSearchInfo.UserName},
                PasswordBox = {Text = archivedSearchInfo.Password},
                ArchiveServerName = {Text = archivedSearchInfo.ArchiveServerName},
                ResultsPerLoadList = {SelectedItem = archivedSearchInfo.ResultsPerLoad.ToString()},
                UnsecureIcon = {Visible = archivedSearchInfo.NoSsl},
                SecureIcon = {Visible = !archivedSearchInfo.NoSsl}
            };

            var result = account.ShowDialog();
            if (result != DialogResult.OK)
                return;

            var username = account.UserNameBox.Text;
            var password = account.PasswordBox.Text;
            // The list holds strings, so the chosen page size is parsed back to an integer.
            var resultsPerLoad = int.Parse((string) account.ResultsPerLoadList.SelectedItem);

            Settings.Default.UserName = username;
            // Only the stored setting is encrypted; SetUserInfo below receives the plain password
            // for in-memory use.
            Settings.Default.Password = UserAccount.EncryptText(password);
            Settings.Default.ResultsPerLoad = resultsPerLoad;
            Settings.Default.Save();

            archivedSearchInfo.SetUserInfo(username, password, resultsPerLoad);
            // Clearing the flag makes the next New Search fetch the folder list for the new
            // account.
            archivedSearchInfo.FoldersLoaded = false;
            Globals.ThisAddIn.SetupRibbonUi(archivedSearchInfo);
        }

        #endregion

        #region utils

        /// <summary>
        /// Requires exactly yyyy-MM-dd; with defaultToday true an unparsable string gives today
        /// instead of a FormatException.
        /// </summary>
        private static DateTime ParseDate(string dateString, bool defaultToday = false)
        {
            DateTime outputDateTime;
            if (DateTime.TryParseExact(dateString, DateFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out outputDateTime))
                return outputDateTime;
            if (defaultToday)
                return DateTime.Today;
            throw new FormatException();
        }

        private static string SelectDate(string existingDate)
        {
            using var datePickerForm = new DatePicker
            {
                Location = Control.MousePosition,
                StartPosition = FormStartPosition.Manual
            };
            // Text such as "Latest" or an empty box opens the calendar on today.
            var date = ParseDate(existingDate, true);
            var calendar = datePickerForm.Month_Calendar;
            calendar.SetDate(date);
            // Limits picking to a single day between 1970-01-01 and today.
            calendar.MaxDate = DateTime.Today;
            calendar.MinDate = new DateTime(1970, 1, 1);
            calendar.MaxSelectionCount = 1;
            var result = datePickerForm.ShowDialog();
            // Returns null on cancel so callers leave the edit box unchanged.
            return result != DialogResult.OK ? null : calendar.SelectionStart.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Updates the UI result counter label and enable or disable the get more button
        /// </summary>
        /// <param name="count">count added to current count</param>
        /// <param name="total">total possible</param>
        public void UpdateResultCounters(int count, int total)
        {
            var searchInfo = Globals.ThisAddIn.ArchivedSearchInfo.CurrentSearchInfo;
            // The batch count is added to the running count and capped at total, e.g. 40 loaded
            // plus a batch of 25 out of 50 gives 50, not 65.
            var current = searchInfo.CurrentCount + count;
            if (current > total)
                current = total;
            searchInfo.Total = total;
            searchInfo.CurrentCount = current;
            TotalResultsLabel.Label = $"Total messages: {total}";
            CurrentlyLoadedLabel.Label = $"Currently loaded: {current}";
            GetMoreButton.Enabled = current < total;
            // While results remain, Get More replaces Search in the same box; otherwise both are
            // disabled and Search stays hidden until DisableNewSearchUi shows it again.
            if (current < total)
            {
                GetMoreButton.Enabled = true;
                SearchButton.Enabled = false;
                GetMoreButton.Visible = true;
                SearchButton.Visible = false;
            }
            else
            {
                GetMoreButton.Enabled = false;
                SearchButton.Enabled = false;
            }
        }

        #endregion

        #region attachments

        /// <summary>
        /// setup the UI according to attachment availability
        /// </summary>
        /// <param name="mailEntryId">identifies the set of attachments to display</param>
        /// <param name="attachmentInfos">that attachments available for download</param>
        /// <param name="reset">force reset</param>
        public void SetupAttachmentDownloadUi(string mailEntryId, List<AttachmentInfo> attachmentInfos, bool reset = false)
        {
            // Skips rebuilding when the mail is already listed, unless reset is set;
            // CompareOrdinal returns 0 for two nulls, so a null id with a null Tag also returns
            // here.
            if (!reset && string.CompareOrdinal(mailEntryId,DlAttmntDropDown.Tag as string) == 0)
                return; //nothing to refresh

            // No attachments or no mail id empties the dropdown and clears the Tag.
            if (attachmentInfos == null || attachmentInfos.Count == 0 || mailEntryId == null)
            {
                DisableAttachmentDownloadUi();
                DlAttmntDropDown.Items.Clear();
                DlAttmntDropDown.Tag = null;
                return;
            }

            DlAttmntDropDown.Items.Clear();

            foreach (var attachmentInfo in attachmentInfos)
            {
                // Already downloaded attachments are left out; if all are downloaded, the empty
                // list disables the controls below.
                if (attachmentInfo.Downloaded)
                    continue;
                var item = Factory.CreateRibbonDropDownItem();
                item.Label = attachmentInfo.AttachmentName;
                item.Tag = attachmentInfo;
                DlAttmntDropDown.Items.Add(item);
            }

            var enableUi = DlAttmntDropDown.Items.Count > 0;
            DlAttmntDropDown.Enabled = enableUi;
            DlAttmntButton.Enabled = enableUi;
            AllAttmntsCheckBox.Enabled = enableUi;
            // The Tag is set only when at least one attachment is listed, and cleared otherwise so
            // that the mail listed before is rebuilt when it is selected again.
            if (enableUi)
            {
                // The All checkbox is reset for each newly listed mail, matching the freshly
                // enabled dropdown.
                AllAttmntsCheckBox.Checked = false;
                DlAttmntDropDown.Tag = mailEntryId;
            }
            else
                DlAttmntDropDown.Tag = null;
        }

        public void DisableAttachmentDownloadUi()
        {
            DlAttmntDropDown.Enabled = false;
            DlAttmntButton.Enabled = false;
            AllAttmntsCheckBox.Enabled = false;
        }

        private void DlAttmntButton_Click(object sender, RibbonControlEventArgs e)
        {
            // The Tag holds the id of the mail whose attachments are listed; both it and a
            // selection are required, even in all-attachments mode.
            var selectedItem = DlAttmntDropDown.SelectedItem;
            var currentId = DlAttmntDropDown.Tag as string;
            if (selectedItem == null || currentId == null)
                return;
            if (AllAttmntsCheckBox.Checked)
            {
                ArchivedMailItem.DownloadAllAttachments(currentId);
            }
            else
            {
                // The item Tag carries the AttachmentInfo set in SetupAttachmentDownloadUi.
                var attmntInfo = selectedItem.Tag as AttachmentInfo;
                ArchivedMailItem.DownloadSelectedAttachment(currentId,attmntInfo);
            }
        }

        private void AllAttmntscheckBox_Click(object sender, RibbonControlEventArgs e)
        {
            // The dropdown is disabled while All is ticked because its selection is then ignored.
            DlAttmntDropDown.Enabled = !AllAttmntsCheckBox.Checked;
        }

        #endregion

        private void FromDatePickerButton_Click(object sender, RibbonControlEventArgs e)
        {
            // The current text seeds the calendar; text that does not parse opens it on today.
            var selectedDate = SelectDate(EditBoxFrom.Text);
            if (selectedDate != null)
                EditBoxFrom.Text = selectedDate;
        }

        private void ToDatePickerButton_Click(object sender, RibbonControlEventArgs e)
        {
            var selectedDate = SelectDate(EditBoxTo.Text);
            if (selectedDate != null)
                EditBoxTo.Text = selectedDate;
        }

        /// <summary>
        /// Rebuilds the list with a first item tagged long 0 for all folders, the same tag
        /// SearchButton_Click casts to the folder id, followed by the folders sorted by name.
        /// </summary>
        private void PopulateFolders(List<UserFolder> foldersList)
        {
            FolderDropDown.Items.Clear();
            var defaultItem = Factory.CreateRibbonDropDownItem();
            defaultItem.Label = "[All folders]";
            FolderDropDown.Items.Add(defaultItem);
            defaultItem.Tag = (long) 0;
            if (foldersList == null || !foldersList.Any())
                return;

            // Sorts with the default string comparer, so the order follows the current culture.
            var foldersSorted = foldersList.OrderBy(x=>x.Name).ToList();

            foreach (var userFolder in foldersSorted)
            {
                var folderItem = Factory.CreateRibbonDropDownItem();
                folderItem.Label = userFolder.Name;
                folderItem.Tag = userFolder.Id;
                FolderDropDown.Items.Add(folderItem);
            }
        }
    }
}
