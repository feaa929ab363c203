/*
 * Starts the Outlook add-in and keeps its shared state. On startup it configures logging, reads
 * the archive server, folder name and two flags from the registry, and builds ArchivedSearchInfo
 * from the saved user settings. Only when that succeeds does it hook explorer, selection and store
 * events, find or create the results folder in each matching store, and enable the ribbon. Every
 * handler reads ArchivedSearchInfo: SetSearchFolder sets its ArchiveFolder, and each selection
 * change compares against it. InternalStartup has to run first so that ThisAddIn_Startup is
 * attached to Startup.
 */
using BriteLix.ArchivedSearch;
using log4net;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Redemption;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;

namespace BriteLix
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class ThisAddIn
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Registry value that holds the archive server as "host" or "host:port".
        /// </summary>
        private const string ServerName = "ServerName";

        /// <summary>
        /// Name of the folder that receives search results when the registry names none; also the
        /// caption of the add-in's messages.
        /// </summary>
        private const string DefaultFolderName = "Archive Search";

        /// <summary>
        /// Set only by initUserSettings. It stays null when the settings fail to load, and in that
        /// case no handler is hooked.
        /// </summary>
        public ArchivedSearchInfo ArchivedSearchInfo { get; private set; }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // Logging is configured first so that the error logged by initUserSettings is written.
            SetupLogger();
            string registryLocation = GetRegistryLocation();
            string restServerName = Registry.GetValue(registryLocation, ServerName, null)?.ToString();
            // A missing value comes back as null, and only FolderName gets a default. noSsl and
            // useNewApi stay null and later parse as false.
            string folderName = Registry.GetValue(registryLocation, "FolderName", null)?.ToString() ?? DefaultFolderName;
            string noSsl = Registry.GetValue(registryLocation, "NoSsl", null)?.ToString();
            string useNewApi = Registry.GetValue(registryLocation, "UseNewApi", null)?.ToString();
            // If the settings are corrupted, startup stops here: no events are hooked and the
            // ribbon is not enabled.
            if (!initUserSettings(restServerName, folderName, noSsl, useNewApi))
                return;

            Application.Explorers.NewExplorer += Explorers_NewExplorer;
            Application.ActiveExplorer().SelectionChange += ActiveExplorer_SelectionChange;
            Application.Session.Stores.StoreAdd += Stores_StoreAdd;
            foreach (Store store in Application.Session.Stores)
            {
                // Each Outlook store is opened again by its StoreID through the RDO session, so
                // that its kind, default flag and account name can be checked.
                if (DetectCommuniGateStore(ArchivedSearchInfo.RdoSession.GetStoreFromID(store.StoreID)))
                    SetSearchFolder(store.GetRootFolder());
            }
            SetupRibbonUi(ArchivedSearchInfo);
        }

        private bool initUserSettings(string restServerName, string folderName, string noSsl, string useNewApi)
        {
            try
            {
                bool noSslResult;
                // TryParse gives false for null or for text that is not a boolean. For example,
                // "True" gives true, while "yes" or null give false.
                bool.TryParse(noSsl, out noSslResult);
                bool useNewApiResult;
                bool.TryParse(useNewApi, out useNewApiResult);
                string userName = Properties.Settings.Default.UserName;
                string cryptedPassword = Properties.Settings.Default.Password;
                string password = UserAccount.DecryptText(cryptedPassword);
                int resultsPerLoad = Properties.Settings.Default.ResultsPerLoad;
                ArchivedSearchInfo = new ArchivedSearchInfo(userName, password, restServerName, resultsPerLoad, folderName,
                    noSslResult, useNewApiResult);
            }
            catch (ConfigurationErrorsException e)
            {
                // The inner exception names the corrupted settings file. The file is deleted and
                // Outlook must be restarted, and returning false keeps the rest of startup from
                // running.
                string filename = ((ConfigurationErrorsException)e.InnerException).Filename;
                Logger.Error("User settings corrupted. Trying to fix the problem. Filename: " + filename);
                File.Delete(filename);
                MessageBox.Show(@"Initialization completed. You need to restart Outlook before using Dallelin plugin.",
                    DefaultFolderName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private string GetRegistryLocation()
        {
            // The HKCU key is used only when it holds ServerName. Otherwise every value is read
            // from HKLM, so values from the two keys are never mixed.
            if (Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\Outlook\Addins\BriteLix", ServerName, null) != null)
            {
                return @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\Outlook\Addins\BriteLix";
            }
            return @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\Outlook\Addins\BriteLix";
        }

        /// <summary>
        /// Runs for each new explorer window. It only shows a warning and leaves the window open.
        /// </summary>
        private static void Explorers_NewExplorer(Explorer explorer)
        {
            MessageBox.Show(
                @"Another instance of Outlook has been already running." + Environment.NewLine +
                @"Please close this instance and use the original one.",
                DefaultFolderName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void ActiveExplorer_SelectionChange()
        {
            MailItem selectedOne = null;
            Explorer explorer = Application.ActiveExplorer();
            if (explorer == null) return;
            MAPIFolder currentFolder = explorer.CurrentFolder;
            // Folders are matched by EntryID because two COM wrappers for the same folder need not
            // be the same object. Outside the archive folder, selectedOne stays null.
            if ((currentFolder != null) && (currentFolder.EntryID == ArchivedSearchInfo.ArchiveFolder.EntryID))
            {
                Selection selection = explorer.Selection;
                if ((selection != null) && (selection.Count > 0))
                    selectedOne = selection[1] as MailItem;
            }
            ArchivedMailItem.ItemSelectionChange(selectedOne);
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
        }

        private static void SetupLogger()
        {
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            // CodeBase is a file URI. For example, ".../BriteLix.dll" becomes
            // ".../BriteLix.dll.config", the config file next to the assembly.
            UriBuilder uri = new UriBuilder(codeBase + ".config");
            log4net.Config.XmlConfigurator.Configure(uri.Uri);
            Logger.Info("Add-in starts.");
        }

        private bool DetectCommuniGateStore(RDOStore store)
        {
            // A store matches only when all three hold: it is a primary or delegate Exchange
            // mailbox, it is the default store, and its account name contains the given text.
            return (store.StoreKind == TxStoreKind.skPrimaryExchangeMailbox ||
                    store.StoreKind == TxStoreKind.skDelegateExchangeMailbox) &&
                   store.Default && store.StoreAccount.Name.Contains("CommuniGate Pro Server");
        }

        private void SetSearchFolder(MAPIFolder parentFolder)
        {
            MAPIFolder archiveFolder = null;
            string folderName = ArchivedSearchInfo.ArchiveFolderName;
            Folders folders = parentFolder.Folders;
            bool found = false;
            foreach (MAPIFolder folder in folders)
            {
                if (folder.Name != folderName)
                    continue;
                // The matching folder is fetched again by name from the collection, and the scan
                // stops at the first match.
                archiveFolder = parentFolder.Folders[folderName];
                found = true;
                break;
            }
            if (!found)
            {
                // The folder is created with the inbox type so that it holds mail. Columns are set
                // only when the folder is created, so an existing folder keeps its view.
                archiveFolder = parentFolder.Folders.Add(folderName, OlDefaultFolders.olFolderInbox);
                SetupColumns(archiveFolder);
            }
            // Each call overwrites ArchiveFolder. The last store processed, including one added
            // later, decides which folder selection changes compare against.
            ArchivedSearchInfo.ArchiveFolder = archiveFolder;
        }

        private void Stores_StoreAdd(Store Store)
        {
            // Stores added while Outlook runs skip the DetectCommuniGateStore check.
            SetSearchFolder(Store.GetRootFolder());
        }

        public void SetupRibbonUi(ArchivedSearchInfo archivedSearchInfo)
        {
            Globals.Ribbons.ArchiveRibbon.EnableNewSearchUi();
            Globals.Ribbons.ArchiveRibbon.AccountSettingsButton.Enabled = true;
            // New Search stays disabled while the user name or password is empty. Account Settings
            // is enabled in every case.
            if (String.IsNullOrEmpty(archivedSearchInfo.UserName) || String.IsNullOrEmpty(archivedSearchInfo.Password))
                Globals.Ribbons.ArchiveRibbon.NewSearchButton.Enabled = false;
        }

        private static void SetupColumns(MAPIFolder archiveFolder)
        {
            var tableView = archiveFolder?.CurrentView as TableView;
            if (tableView == null)
                return;
            ViewFields viewFields = tableView.ViewFields;
            // Only the first column is left. After Icon is added, that old column is removed, so
            // Icon sits at index 1. Each later Add then lands at the next index, 2 through 8,
            // which the width lines below rely on.
            while (viewFields.Count > 1)
            {
                viewFields.Remove(1);
            }
            tableView.Apply();
            viewFields.Add("Icon");
            viewFields.Remove(1);
            viewFields[1].ColumnFormat.Width = 1;
            viewFields.Add("Attachment");
            viewFields[2].ColumnFormat.Width = 1;
            viewFields.Add("From");
            viewFields[3].ColumnFormat.Width = 10;
            viewFields.Add("To");
            viewFields[4].ColumnFormat.Width = 10;
            viewFields.Add("Subject");
            viewFields[5].ColumnFormat.Width = 20;
            viewFields.Add("Sent");
            viewFields[6].ColumnFormat.Width = 10;
            viewFields.Add("Received");
            viewFields[7].ColumnFormat.Width = 10;
            viewFields.Add("Size");
            viewFields[8].ColumnFormat.Width = 4;
            // Save stores the layout on the folder's view, and Apply shows it in the explorer.
            tableView.Save();
            tableView.Apply();
        }

        #region VSTO generated code

        private void InternalStartup()
        {
            // Called from FinishInitialization before OnStartup, so the handlers are attached
            // before Startup is raised.
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }

        #endregion
    }
}
