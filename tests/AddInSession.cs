using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ArchiveServer;
using Host;
using Microsoft.Win32;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    [CollectionDefinition("AddIn", DisableParallelization = true)]
    public class AddInCollection { }

    /// <summary>
    /// The add-in, loaded once per test run through the Outlook stand-in's own loading, as VSTO
    /// loads it once per process. The archive stand-in runs on a free port with the shipped data
    /// and 30 weekly reports; the registry points the add-in at it as an installer would, and no
    /// credentials are saved. Host commands run on a UI thread of their own, and the dialogs they
    /// open are answered from the test thread.
    /// </summary>
    public sealed class AddInSession
    {
        public const string Key = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\Outlook\Addins\BriteLix";
        private static readonly Lazy<AddInSession> Loaded = new Lazy<AddInSession>(() => new AddInSession());
        private Control _ui;

        public static AddInSession Instance => Loaded.Value;

        public readonly ArchiveStandIn Archive;
        public OutlookHost Host;
        /// <summary>The ribbon as it came up.</summary>
        public string StartRibbon;
        /// <summary>The texts of the message boxes that the last Run closed.</summary>
        public readonly List<string> Messages = new List<string>();

        private AddInSession()
        {
            var data = JsonConvert.DeserializeObject<ArchiveData>(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(AddInSession).Assembly.Location), "archive-data.json")));
            data.Messages.AddRange(Enumerable.Range(1, 30).Select(n => new StoredMessage
            {
                Id = "w" + n, FolderId = 1, From = "reports@example.com", To = { "alice@example.com" }, Subject = "Weekly report " + n,
                Body = "Nothing to report.", SentDate = new DateTime(2025, 1, 1, 8, 0, 0, DateTimeKind.Utc).AddDays(7 * n)
            }));
            var dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, JsonConvert.SerializeObject(data));
            Archive = new ArchiveStandIn(dataFile);

            Registry.SetValue(Key, "ServerName", Archive.Url.Split('/')[2]);
            Registry.SetValue(Key, "NoSsl", "True");
            Registry.SetValue(Key, "UseNewApi", "True");
            SetFolderName(null);
            var settings = Settings();
            settings["UserName"] = settings["Password"] = "";
            settings.Save();

            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                _ui = new Control();
                _ui.CreateControl();
                ready.Set();
                System.Windows.Forms.Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            Ui(() =>
            {
                Host = new OutlookHost();
                Host.Load(Path.Combine(Path.GetDirectoryName(typeof(AddInSession).Assembly.Location), "BriteLix.dll"));
                StartRibbon = Host.Execute("ribbon");
            });
        }

        /// <summary>Sets or, for null, removes the FolderName registry value, written through at once.</summary>
        public static void SetFolderName(string name)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Key.Substring(Key.IndexOf('\\') + 1)))
            {
                if (name == null)
                    key.DeleteValue("FolderName", false);
                else
                    key.SetValue("FolderName", name);
                key.Flush();
            }
        }

        /// <summary>The add-in's saved user settings, as read now.</summary>
        public static ApplicationSettingsBase Settings() =>
            (ApplicationSettingsBase)Activator.CreateInstance(Type.GetType("BriteLix.Properties.Settings, BriteLix"), true);

        public T Ui<T>(Func<T> action) => (T)_ui.Invoke(action);

        public void Ui(Action action) => _ui.Invoke(action);

        private Form TopDialog() => Ui(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible));

        /// <summary>
        /// Runs a host command; each answer is called on the UI thread with the dialog on top when
        /// one comes up, and must close it or click on. A dialog that no answer expects fails the
        /// command.
        /// </summary>
        public string Run(string command, params Action<Form>[] answers)
        {
            Messages.Clear();
            var call = _ui.BeginInvoke(new Func<string>(() => Host.Execute(command)));
            Form answered = null;
            string unexpected = null;
            var pending = new Queue<Action<Form>>(answers);
            var deadline = DateTime.Now.AddSeconds(60);
            while (!call.IsCompleted && DateTime.Now < deadline)
            {
                var dialog = TopDialog();
                if (dialog != null && dialog != answered)
                {
                    if (pending.Count > 0)
                        Ui(() => pending.Dequeue()(dialog));
                    else
                    {
                        unexpected = Ui(() => MessageText(dialog) ?? dialog.Text);
                        Ui(() => dialog.DialogResult = DialogResult.Cancel);
                    }
                    answered = dialog;
                }
                Thread.Sleep(20);
            }
            var output = (string)_ui.EndInvoke(call);
            Assert.True(unexpected == null, "Unexpected dialog: " + unexpected);
            Assert.True(pending.Count == 0, "A dialog did not come up; the host said: " + output);
            return output;
        }

        private static string MessageText(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;

        /// <summary>Closes a message box and keeps its text in Messages.</summary>
        public Action<Form> Dismiss => form =>
        {
            Messages.Add(MessageText(form));
            form.DialogResult = DialogResult.OK;
        };

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Clicks a dialog's button once the answer has returned, so a dialog it opens can be answered too.</summary>
        public static void Click(Form form, string button) => form.BeginInvoke(new Action(() => Find<Button>(form, button).PerformClick()));

        private bool _signedIn;

        /// <summary>Saves alice's credentials and 25 results per load through Account Settings, once.</summary>
        public void SignIn()
        {
            if (_signedIn)
                return;
            Run("click AccountSettingsButton", form =>
            {
                Find<TextBox>(form, "UserNameBox").Text = "alice";
                Find<TextBox>(form, "PasswordBox").Text = "secret";
                Find<ComboBox>(form, "ResultsPerLoadList").SelectedItem = "25";
                Click(form, "OkButton");
            });
            _signedIn = true;
        }

        public string Ribbon() => Run("ribbon");

        /// <summary>Whether the ribbon's line for the control holds the word, such as "checked" or "disabled".</summary>
        public bool Has(string control, string word) =>
            Ribbon().Split('\n').Single(l => l.StartsWith("  " + control + " ")).Split(' ').Contains(word);

        /// <summary>Starts a new search unless one is ready for input.</summary>
        public void NewSearch()
        {
            SignIn();
            if (!Has("NewSearchButton", "disabled"))
                Run("click NewSearchButton");
        }

        /// <summary>
        /// A new search for the text between the dates (no To date: "Latest") in the folder, with
        /// only the named inclusion boxes ticked.
        /// </summary>
        public string Search(string text, string from, string to = null, string folder = "[All folders]",
            string boxes = "SubjectCheckBox BodyCheckBox", params Action<Form>[] answers)
        {
            NewSearch();
            Run("type SearchText " + text);
            Run("type EditBoxFrom " + from);
            if (Has("CheckBoxTo", "checked") != (to != null))
                Run("click CheckBoxTo");
            if (to != null)
                Run("type EditBoxTo " + to);
            foreach (var box in new[] { "SenderCheckBox", "RecipientsCheckBox", "SubjectCheckBox", "BodyCheckBox", "AttachmentCheckBox" })
                if (Has(box, "checked") != boxes.Split(' ').Contains(box))
                    Run("click " + box);
            Run("pick FolderDropDown " + folder);
            return Run("click SearchButton", answers);
        }
    }
}
