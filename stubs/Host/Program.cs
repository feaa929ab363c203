// Stand-in for Outlook as the host of the add-in: a console program that does Outlook's part
// and no more. It creates a session whose default store belongs to the account "CommuniGate Pro
// Server" and holds an Inbox, opens the main window on it, loads BriteLix.dll as the VSTO runtime
// does, then reads commands, one a line, that a user would give by clicking in Outlook.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Redemption;

namespace Host
{
    public class OutlookHost : IServiceProvider
    {
        public const string Help =
            "ribbon                   the ribbon's controls and their state\n" +
            "type <control> [text]    type text into an edit box\n" +
            "click <control>          click a button or check box\n" +
            "pick <control> <label>   pick a drop-down item\n" +
            "list                     the current folder's mails\n" +
            "goto <folder>            go to a folder of any store\n" +
            "select <n>               select the n-th mail of the list\n" +
            "open <n>, preview <n>    open or preview the selected mail's n-th attachment\n" +
            "window                   open a new Outlook window\n" +
            "addstore <name>          add a store to the profile\n" +
            "quit                     unload the add-in and end\n";

        private IEntryPoint _addIn;

        public OutlookHost()
        {
            var store = Application.Session.AddStore("Mailbox", "CommuniGate Pro Server",
                TxStoreKind.skPrimaryExchangeMailbox, true);
            Application.Explorers.Add(store.GetRootFolder().Folders.Add("Inbox", OlDefaultFolders.olFolderInbox));
        }

        public Application Application { get; } = new Application();
        public Factory Factory { get; } = new Factory();
        public bool Quit { get; private set; }

        /// <summary>What the add-in asks its host for: Outlook's Application.</summary>
        public object GetService(Type serviceType) => serviceType == typeof(Application) ? Application : null;

        /// <summary>
        /// Loads the add-in as VSTO does: constructs the class marked StartupObject, then
        /// Initialize, data bindings, and FinishInitialization, which creates the ribbons and
        /// raises Startup.
        /// </summary>
        public void Load(string addInPath)
        {
            var assembly = Assembly.LoadFrom(addInPath);
            var type = assembly.GetTypes().Single(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            _addIn = (IEntryPoint)Activator.CreateInstance(type, Factory, this);
            _addIn.Initialize();
            _addIn.InitializeDataBindings();
            _addIn.FinishInitialization();
        }

        public string Execute(string line)
        {
            // Only the first space separates a command from its argument, so control names and
            // labels after it can contain spaces.
            var words = line.Trim().Split(new[] { ' ' }, 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "": return "";
                    case "help": return Help;
                    case "ribbon": return Ribbon();
                    case "type": return Type(rest);
                    case "click": return Click(rest);
                    case "pick": return Pick(rest);
                    case "list": return List();
                    case "goto": return GoTo(rest);
                    case "select": return Select(int.Parse(rest));
                    case "open": return Open(int.Parse(rest), false);
                    case "preview": return Open(int.Parse(rest), true);
                    case "window":
                        Application.Explorers.Add(Explorer.CurrentFolder);
                        return "A new window is open.\n";
                    case "addstore":
                        var store = Application.Session.AddStore(rest, rest);
                        return "Added the store " + rest + ": " + string.Join(", ", Names(store.GetRootFolder().Folders)) + "\n";
                    case "quit":
                        _addIn.OnShutdown();
                        Quit = true;
                        return "Bye.\n";
                    default: return "Unknown command; type help.\n";
                }
            }
            catch (System.Exception e)
            {
                return "error: " + e.Message + "\n";
            }
        }

        private Explorer Explorer => Application.ActiveExplorer();

        private static IEnumerable<string> Names(Folders folders) => folders.Cast<MAPIFolder>().Select(f => f.Name);

        /// <summary>Every control of a tab, and whether it is shown: it and all its containers visible.</summary>
        private static IEnumerable<(RibbonControl Control, bool Shown)> Controls(RibbonTab tab) =>
            tab.Groups.SelectMany(g => Flatten(g, true));

        private static IEnumerable<(RibbonControl, bool)> Flatten(RibbonControl control, bool shown) =>
            new[] { (control, shown && control.Visible) }.Concat((control as RibbonContainer)?.Items
                .SelectMany(c => Flatten(c, shown && control.Visible)) ?? Enumerable.Empty<(RibbonControl, bool)>());

        /// <summary>A control that a user can reach: named, shown and enabled.</summary>
        private T Control<T>(string name) where T : RibbonControl
        {
            var (control, shown) = Factory.Ribbons.SelectMany(r => r.Tabs).SelectMany(Controls)
                .FirstOrDefault(c => c.Control.Name == name);
            if (control == null)
                throw new ArgumentException("No control " + name);
            if (!shown || !control.Enabled)
                throw new InvalidOperationException(name + " is " + (shown ? "disabled" : "hidden"));
            return control as T ?? throw new ArgumentException(name + " is not a " + typeof(T).Name);
        }

        private string Ribbon()
        {
            var text = new StringBuilder();
            foreach (var tab in Factory.Ribbons.SelectMany(r => r.Tabs))
            {
                text.AppendLine("Tab " + tab.Label);
                foreach (var (control, shown) in Controls(tab).Where(c => !(c.Control is RibbonContainer || c.Control is RibbonSeparator)))
                {
                    text.Append($"  {control.Name} \"{control.Label}\"");
                    if (control is RibbonEditBox box) text.Append($" text=\"{box.Text}\"");
                    if (control is RibbonCheckBox check) text.Append(check.Checked ? " checked" : " unchecked");
                    if (control is RibbonDropDown list)
                        text.Append(" items=[" + string.Join("|", list.Items.Select(i => i.Label)) + $"] selected=\"{list.SelectedItem?.Label}\"");
                    text.Append(control.Enabled ? "" : " disabled").Append(shown ? "" : " hidden").AppendLine();
                }
            }
            return text.ToString();
        }

        private string Type(string args)
        {
            var parts = args.Split(new[] { ' ' }, 2);
            Control<RibbonEditBox>(parts[0]).Text = parts.Length > 1 ? parts[1] : "";
            return "";
        }

        private string Click(string name)
        {
            var control = Control<RibbonControl>(name);
            if (control is RibbonCheckBox check)
                check.PerformClick();
            else if (control is RibbonButton button)
                button.PerformClick();
            else
                throw new ArgumentException(name + " can't be clicked");
            return "";
        }

        private string Pick(string args)
        {
            var parts = args.Split(new[] { ' ' }, 2);
            var list = Control<RibbonDropDown>(parts[0]);
            var label = parts.Length > 1 ? parts[1] : "";
            list.SelectedItem = list.Items.FirstOrDefault(i => i.Label == label) ?? throw new ArgumentException("No item " + label);
            return "";
        }

        private List<MailItem> Mails() => Explorer.CurrentFolder.Items.ToList();

        private string List()
        {
            var folder = Explorer.CurrentFolder;
            var text = new StringBuilder($"{folder.Name}: {folder.Items.Count()} mails\n");
            var n = 0;
            foreach (var mail in Mails())
            {
                var attachments = mail.Attachments.Cast<Attachment>().Select(a => $"{a.DisplayName} ({a.Size} bytes)");
                text.AppendLine($"{++n}. From: {mail.SenderName} | To: {mail.To} | Subject: {mail.Subject} | " +
                    $"Sent: {mail.SentOn:yyyy-MM-dd HH:mm} | Received: {mail.ReceivedTime:yyyy-MM-dd HH:mm} | " +
                    $"Attachments: {string.Join(", ", attachments)}");
            }
            return text.ToString();
        }

        private string GoTo(string name)
        {
            var folder = Application.Session.Stores.AllFolders().FirstOrDefault(f => f.Name == name);
            Explorer.CurrentFolder = folder ?? throw new ArgumentException("No folder " + name);
            return "";
        }

        private string Select(int n)
        {
            var mail = Mails()[n - 1];
            Explorer.Select(mail);
            return "Selected: " + mail.Subject + "\n";
        }

        private string Open(int n, bool preview)
        {
            var mail = Explorer.Selection.Count > 0 ? Explorer.Selection[1] as MailItem : null;
            var attachment = mail?.Attachments[n] ?? throw new InvalidOperationException("No mail is selected");
            if (!mail.OpenAttachment(attachment, preview))
                return $"{(preview ? "Preview" : "Opening")} of {attachment.DisplayName} was cancelled.\n";
            // Outlook would hand the attachment to its default application or previewer. This host
            // only saves it to the temp folder under its display name and reports the path.
            var path = Path.Combine(Path.GetTempPath(), attachment.DisplayName);
            attachment.SaveAsFile(path);
            return $"{(preview ? "Previewing" : "Opened")} {attachment.DisplayName} ({attachment.Size} bytes) as {path}\n";
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var host = new OutlookHost();
            try
            {
                host.Load(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BriteLix.dll"));
            }
            catch (System.Exception e)
            {
                // The inner exception's message is shown because Activator.CreateInstance wraps an
                // exception thrown by the add-in's constructor in a TargetInvocationException.
                Console.WriteLine("The add-in failed to load: " + (e.InnerException ?? e).Message);
            }
            Console.WriteLine("Outlook stand-in ready; type help for the commands.");
            string line;
            while (!host.Quit && (line = Console.ReadLine()) != null)
                Console.Write(host.Execute(line));
        }
    }
}
