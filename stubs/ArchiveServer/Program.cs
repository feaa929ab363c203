// Stand-in for the mail-archive REST server, which can't be had here. It serves under
// http://127.0.0.1:<port>/rest/ the routes that ErgoRestLib calls, over the users, folders and
// messages of a JSON data file (archive-data.json beside it). It can't decrypt the password
// without the archive's private key, so a request only has to name a known user and carry a
// password that is a base64 RSA block (1024 to 4096 bits).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using ErgoRestLib.Client;
using ErgoRestLib.Model;
using ErgoRestLib.Model.Enum;
using Newtonsoft.Json;

namespace ArchiveServer
{
    public class StoredMessage : Message
    {
        public long FolderId { get; set; }
        public string Hash { get; set; }
        public Dictionary<string, byte[]> Files { get; set; } = new Dictionary<string, byte[]>();
    }

    public class ArchiveData
    {
        public List<string> Users { get; set; } = new List<string>();
        public List<string> Groups { get; set; } = new List<string>();
        public List<UserFolder> Folders { get; set; } = new List<UserFolder>();
        public List<StoredMessage> Messages { get; set; } = new List<StoredMessage>();
    }

    public class Server
    {
        private const int DefaultPageSize = 50;
        private readonly HttpListener _listener = new HttpListener();
        private readonly ArchiveData _data;
        private readonly string _outputFolder;
        private readonly HashSet<string> _privatelySent = new HashSet<string>();
        private readonly Dictionary<long, SavedSearch> _savedSearches = new Dictionary<long, SavedSearch>();
        private readonly List<SavedSearch> _recentSearches = new List<SavedSearch>();
        private readonly Dictionary<long, KeywordList> _keywordLists = new Dictionary<long, KeywordList>();
        private long _nextId = 1;

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ArchiveServer.exe <port> [data file] [output folder]");
                Environment.Exit(2);
            }
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "archive-data.json");
            var output = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "ArchiveServer");
            new Server(dataFile, output).Start(int.Parse(args[0]));
            Console.WriteLine($"Archive server stand-in on http://127.0.0.1:{args[0]}/rest/ (outbox and print folder in {output})");
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(string dataFile, string outputFolder)
        {
            _data = JsonConvert.DeserializeObject<ArchiveData>(File.ReadAllText(dataFile));
            _outputFolder = outputFolder;
            Directory.CreateDirectory(Path.Combine(outputFolder, "print"));
        }

        public void Start(int port)
        {
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/rest/");
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    try { Handle(_listener.GetContext()); }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => _listener.Close();

        public string OutboxFile => Path.Combine(_outputFolder, "outbox.txt");

        public string PrintFolder => Path.Combine(_outputFolder, "print");

        private class HttpError : Exception
        {
            public readonly int Status;
            public HttpError(int status, string message) : base(message) { Status = status; }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            byte[] body;
            try
            {
                object result;
                lock (this)
                {
                    Authenticate(context.Request);
                    result = Route(context.Request);
                }
                body = result as byte[];
                response.ContentType = body != null ? "application/octet-stream" : "application/json";
                body = body ?? Encoding.UTF8.GetBytes(result == null ? "" : JsonConvert.SerializeObject(result));
            }
            catch (Exception e)
            {
                response.StatusCode = (e as HttpError)?.Status ?? (e is JsonException ? 400 : 500);
                response.ContentType = "application/json";
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Error = e.Message }));
            }
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private void Authenticate(HttpListenerRequest request)
        {
            var user = request.Headers[ApiClient.UserNameHeader];
            var password = request.Headers[ApiClient.PasswordHeader];
            if (string.IsNullOrEmpty(user) || !_data.Users.Contains(user))
                throw new HttpError(401, "Unknown user");
            byte[] block;
            try { block = Convert.FromBase64String(password ?? ""); }
            catch (FormatException) { throw new HttpError(401, "The password is not base64"); }
            if (block.Length < 128 || block.Length > 512 || block.Length % 64 != 0)
                throw new HttpError(401, "The password is not an RSA block");
        }

        private object Route(HttpListenerRequest request)
        {
            var rawPath = request.RawUrl.Split('?')[0];
            var path = rawPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Select(Uri.UnescapeDataString).ToArray();
            // Route text has "*" for each id, name or size: "GET messages/m1" reads "GET messages/*".
            var route = request.HttpMethod + " " + string.Join("/", path.Select((p, i) => i > 0 && !IsWord(p) ? "*" : p));
            var id = path.Where((p, i) => i > 0 && !IsWord(p)).FirstOrDefault();
            var query = HttpUtility.ParseQueryString(request.Url.Query);
            var offset = query["offset"] == null ? 0 : int.Parse(query["offset"]);
            // Paging defaults to offset 0 and 50 per page when the query string leaves them out. A
            // value that is not a number makes int.Parse throw, and Handle turns that into a 500.
            var size = query["size"] == null ? DefaultPageSize : int.Parse(query["size"]);
            switch (route)
            {
                case "GET folders":
                    return _data.Folders;
                case "GET folders/*/messages":
                    return Page(Visible(FolderId(id)), offset, size);
                case "POST folders/*/messages/search":
                    return Page(Search(Read<SearchQuery>(request), FolderId(id)), offset, size);
                case "POST messages/search":
                    return Page(Search(Read<SearchQuery>(request), null), offset, size);
                case "POST messages/attachment":
                    var attachmentRequest = Read<AttachmentRequest>(request);
                    return AttachmentBytes(attachmentRequest.Id, attachmentRequest.AttachmentName, attachmentRequest.Size);
                case "GET messages/*/*/*":
                    return AttachmentBytes(path[1], path[2], long.Parse(path[3]));
                case "GET messages/*":
                    return ToMessage(Find(id));
                case "GET messages/download/*":
                    // Download and restore only add an id to, or remove it from, an in-memory set
                    // that hides the message from listings and searches. Nothing is stored, and
                    // the set is empty again after a restart.
                    _privatelySent.Add(Find(id).Id);
                    return null;
                case "GET messages/restore/*":
                    _privatelySent.Remove(Find(id).Id);
                    return null;
                case "POST messages/forward/*":
                    Forward(Find(id), HttpUtility.ParseQueryString(ReadText(request))["to"]);
                    return null;
                case "GET messages/print/*":
                    Print(Find(id));
                    return null;
                case "GET messages/verify/*":
                    var message = Find(id);
                    // Integrity here only compares the SHA-256 hex of the body with the Hash value
                    // given for the message in the data file.
                    return new { Integrity = Hash(message.Body) == message.Hash };
                case "GET savedsearches":
                    return _savedSearches.Values.ToList();
                case "POST savedsearches":
                    return Store(_savedSearches, ToSavedSearch(Read<SavedSearchReq>(request)), null);
                case "GET savedsearches/*":
                    return Get(_savedSearches, id);
                case "PUT savedsearches/*":
                    return Store(_savedSearches, ToSavedSearch(Read<SavedSearchReq>(request)), Get(_savedSearches, id).Id);
                case "DELETE savedsearches/*":
                    _savedSearches.Remove(Get(_savedSearches, id).Id.Value);
                    return null;
                case "GET savedsearches/*/run":
                    return Page(Search(Get(_savedSearches, id).Query, null), offset, size);
                case "GET recentsearches":
                    return _recentSearches;
                case "GET keywordlists":
                    return _keywordLists.Values.ToList();
                case "POST keywordlists":
                    return Store(_keywordLists, Read<KeywordList>(request), null);
                case "GET keywordlists/*":
                    return Get(_keywordLists, id);
                case "PUT keywordlists/*":
                    return Store(_keywordLists, Read<KeywordList>(request), Get(_keywordLists, id).Id);
                case "DELETE keywordlists/*":
                    _keywordLists.Remove(Get(_keywordLists, id).Id.Value);
                    return null;
            }
            throw new HttpError(404, "No route " + request.HttpMethod + " " + rawPath);
        }

        private static bool IsWord(string segment) =>
            new[] { "messages", "search", "attachment", "download", "restore", "forward", "print", "verify", "run" }
                .Contains(segment);

        private static string ReadText(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static T Read<T>(HttpListenerRequest request) =>
            JsonConvert.DeserializeObject<T>(ReadText(request)) ?? throw new HttpError(400, "The body is empty");

        private long FolderId(string id)
        {
            var folder = _data.Folders.FirstOrDefault(f => f.Id.ToString() == id);
            return folder?.Id ?? throw new HttpError(404, "No folder " + id);
        }

        private StoredMessage Find(string id) =>
            _data.Messages.FirstOrDefault(m => m.Id == id) ?? throw new HttpError(404, "No message " + id);

        private IEnumerable<StoredMessage> Visible(long? folderId) =>
            _data.Messages.Where(m => !_privatelySent.Contains(m.Id) && (folderId == null || m.FolderId == folderId))
                .OrderBy(m => m.SentDate);

        private static MessagePage Page(IEnumerable<StoredMessage> messages, int offset, int size)
        {
            var all = messages.ToList();
            return new MessagePage { Total = all.Count, Documents = all.Skip(offset).Take(size).Select(ToMessage).ToList() };
        }

        private static Message ToMessage(StoredMessage m) => new Message
        {
            Id = m.Id, From = m.From, To = m.To, Cc = m.Cc, Bcc = m.Bcc, Subject = m.Subject, Body = m.Body,
            ContentType = m.ContentType, Direction = m.Direction, SentDate = m.SentDate,
            ProcessedDate = m.ProcessedDate, ArchivedDatetime = m.ArchivedDatetime, Attachments = m.Attachments
        };

        private IEnumerable<StoredMessage> Search(SearchQuery query, long? folderId)
        {
            var name = string.Join(" ", query.Blocks.SelectMany(b => b.Conditions).Select(c => c.Value));
            _recentSearches.Add(new SavedSearch { Id = _nextId++, Name = name, Type = SavedSearchType.QuickSearch, Query = query });
            return Visible(folderId).Where(m => Matches(m, query)).ToList();
        }

        private static bool Matches(StoredMessage message, SearchQuery query)
        {
            var sent = message.SentDate?.ToUniversalTime();
            if (query.From != null && !(sent >= query.From.Value.ToUniversalTime()))
                return false;
            if (query.To != null && !(sent <= query.To.Value.ToUniversalTime()))
                return false;
            return query.Blocks.All(block => block.Operation == OperationType.And
                ? block.Conditions.All(c => Matches(message, c))
                : block.Conditions.Any(c => Matches(message, c)));
        }

        private static bool Matches(StoredMessage message, QueryCondition condition)
        {
            if (condition.Name != ConditionNameType.Keywords)
                throw new HttpError(400, "Condition " + condition.Name + " is not implemented");
            var texts = condition.Field.SelectMany(f => FieldTexts(message, f)).Where(t => t != null).ToList();
            var words = (condition.Value ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return words.All(w => texts.Any(t => t.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        private static IEnumerable<string> FieldTexts(StoredMessage m, ConditionFieldType field)
        {
            switch (field)
            {
                case ConditionFieldType.From:
                case ConditionFieldType.Sender:
                    return new[] { m.From };
                case ConditionFieldType.Participants:
                    return new[] { m.From }.Concat(m.To).Concat(m.Cc).Concat(m.Bcc);
                case ConditionFieldType.To:
                    return m.To;
                case ConditionFieldType.Cc:
                    return m.Cc;
                case ConditionFieldType.Bcc:
                    return m.Bcc;
                case ConditionFieldType.Subject:
                    return new[] { m.Subject };
                case ConditionFieldType.BodyText:
                    return new[] { m.Body };
                case ConditionFieldType.Attachment:
                case ConditionFieldType.AttachmentName:
                case ConditionFieldType.AttachmentName2:
                    return m.Attachments.Select(a => a.Name);
                case ConditionFieldType.Attach:
                case ConditionFieldType.AttachmentContent:
                case ConditionFieldType.NotIndexedAttachment:
                case ConditionFieldType.NotIndexedAttachmentContent:
                    return m.Files.Values.Select(Encoding.UTF8.GetString);
                default:
                    return Enumerable.Empty<string>();
            }
        }

        private byte[] AttachmentBytes(string id, string name, long size)
        {
            var message = Find(id);
            if (!message.Attachments.Any(a => a.Name == name && a.Size == size) || !message.Files.ContainsKey(name))
                throw new HttpError(404, "No attachment " + name + " of size " + size);
            return message.Files[name];
        }

        private void Forward(StoredMessage message, string to)
        {
            var recipients = (to ?? "").Split(';').Select(r => r.Trim()).Where(r => r.Length > 0).ToList();
            var unknown = recipients.Where(r => !_data.Users.Contains(r) && !_data.Groups.Contains(r)).ToList();
            if (recipients.Count == 0 || unknown.Any())
                throw new HttpError(400, "Unknown recipients: " + string.Join(";", unknown));
            // Forwarding sends no mail. It only appends one tab-separated line to outbox.txt,
            // holding the UTC time, the message id, the recipients and the subject.
            File.AppendAllText(OutboxFile, $"{DateTime.UtcNow:o}\t{message.Id}\t{string.Join(";", recipients)}\t{message.Subject}\n");
        }

        private void Print(StoredMessage m)
        {
            // Printing only writes a plain-text copy to the print folder. A later print of the
            // same id overwrites the earlier file.
            File.WriteAllText(Path.Combine(PrintFolder, m.Id + ".txt"),
                $"From: {m.From}\nTo: {string.Join("; ", m.To)}\nSubject: {m.Subject}\nSent: {m.SentDate:u}\n\n{m.Body}\n");
        }

        public static string Hash(string text)
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
        }

        private static SavedSearch ToSavedSearch(SavedSearchReq request) =>
            new SavedSearch { Name = request.Name, Type = request.Type, Query = request.Query };

        private static T Get<T>(Dictionary<long, T> items, string id) =>
            long.TryParse(id, out var key) && items.TryGetValue(key, out var item) ? item : throw new HttpError(404, "No item " + id);

        private T Store<T>(Dictionary<long, T> items, T item, long? id)
        {
            var key = id ?? _nextId++;
            typeof(T).GetProperty("Id").SetValue(item, (long?)key);
            items[key] = item;
            return item;
        }
    }
}
