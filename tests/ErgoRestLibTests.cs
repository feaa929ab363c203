/*
 * Calls each ErgoRestLib API class against a fresh ArchiveStandIn that the constructor starts and
 * Dispose shuts down, since xUnit makes a new instance of the class for every test. No collection
 * attribute ties these tests to the add-in's shared session. The client is built from the server
 * URL, a user name, a password and the server's public key XML. Ids m1 to m6 and folders 1 and 2
 * name the data ArchiveStandIn serves, and the error tests show which failures the client raises
 * before sending and which come from the server's status.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ErgoRestLib.Api;
using ErgoRestLib.Client;
using ErgoRestLib.Model;
using ErgoRestLib.Model.Enum;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each library call against the archive-server stand-in; every test gets its own server.
    /// </summary>
    public sealed class ErgoRestLibTests : System.IDisposable
    {
        /// <summary>
        /// New for each test, so downloads, forwarded mails and saved searches made in one test
        /// never reach another.
        /// </summary>
        private readonly ArchiveStandIn _archive = new ArchiveStandIn();
        private readonly ApiClient _client;

        public ErgoRestLibTests()
        {
            _client = new ApiClient(_archive.Url, "alice", "secret", ArchiveStandIn.PublicKeyXml);
        }

        public void Dispose() => _archive.Dispose();

        /// <summary>
        /// Builds one block with one Keywords condition over the given fields, the shape every
        /// search here uses.
        /// </summary>
        private static SearchQuery Keywords(string words, params ConditionFieldType[] fields) => new SearchQuery
        {
            Blocks = { new QueryBlock { Conditions = { new QueryCondition { Name = ConditionNameType.Keywords, Value = words, Field = fields.ToList() } } } }
        };

        [Fact]
        public void FoldersGetListsTheFolders()
        {
            var folders = new FoldersApi(_client).FoldersGet();
            Assert.Equal(new[] { "Inbox", "Projects", "Sent Items" }, folders.Select(f => f.Name));
        }

        [Fact]
        public void FolderMessagesArePagedInDateOrder()
        {
            // Folder 1 holds 3 messages; with page arguments 1, 1 only the second in date order is
            // returned, as in the paged run below where m3, m4 gives m4.
            var page = new FoldersApi(_client).FoldersFolderIdMessagesGet(1, 1, 1);
            Assert.Equal(3, page.Total);
            Assert.Equal("Team lunch on Friday", page.Documents.Single().Subject);
        }

        [Fact]
        public void FolderSearchKeepsToTheFolder()
        {
            // Both words must match: of folder 2's messages only m4 has "budget" and "falcon" in
            // its body.
            var page = new FoldersApi(_client).FolderMessagesSearchPost(2, null, null, Keywords("budget falcon", ConditionFieldType.BodyText));
            Assert.Equal(new[] { "m4" }, page.Documents.Select(m => m.Id));
        }

        [Fact]
        public void SearchAllFindsEveryWordInSomeFieldWithinTheDates()
        {
            // Matching ignores case, each word may hit a different field, and From drops messages
            // before 2024-03-05, leaving m4 and m6.
            var query = Keywords("BUDGET bob", ConditionFieldType.Participants, ConditionFieldType.BodyText);
            query.From = new System.DateTime(2024, 3, 5);
            var page = new MessageApi(_client).MessagesSearchPost(0, 10, query);
            Assert.Equal(new[] { "m4", "m6" }, page.Documents.Select(m => m.Id));
        }

        [Fact]
        public void MessagesIdGetReturnsTheMessage()
        {
            var message = new MessageApi(_client).MessagesIdGet("m3");
            Assert.Equal("Project Falcon kickoff", message.Subject);
            Assert.Equal(DirectionType.Outcoming, message.Direction);
            // Each attachment reports whether its content is held in the archive.
            Assert.Equal(new[] { false, true }, message.Attachments.Select(a => a.IsInsideArchive));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AttachmentBytesComeByEitherRoute(bool useNewApi)
        {
            // Both routes take the message id, the attachment name and its size, 28 bytes here; a
            // wrong size is refused with 404, as tested below.
            var bytes = new MessageApi(_client).MessagesAttachmentGet("m1", "notes.txt", 28, useNewApi);
            Assert.Equal("Remember the travel budget.\n", Encoding.UTF8.GetString(bytes));
        }

        [Fact]
        public void DownloadHidesTheMessageAndRestoreBringsItBack()
        {
            var api = new MessageApi(_client);
            // Downloading hides the message from its folder's listing until restore brings it
            // back.
            api.MessagesDownloadIdGet("m2");
            Assert.DoesNotContain("m2", new FoldersApi(_client).FoldersFolderIdMessagesGet(1, null, null).Documents.Select(m => m.Id));
            api.MessagesRestoreIdGet("m2");
            Assert.Contains("m2", new FoldersApi(_client).FoldersFolderIdMessagesGet(1, null, null).Documents.Select(m => m.Id));
        }

        [Fact]
        public void ForwardGoesToTheOutbox()
        {
            new MessageApi(_client).MessagesForwardIdPost("m1", "bob;finance");
            // The outbox line holds the id, the recipients as passed and the subject, separated by
            // tabs.
            Assert.Contains("m1\tbob;finance\tQuarterly budget review", File.ReadAllText(_archive.Server.OutboxFile));
        }

        [Fact]
        public void PrintWritesTheMessageText()
        {
            // Printing writes the text to a file named after the id in the print folder.
            new MessageApi(_client).MessagesPrintIdGet("m4");
            Assert.Contains("Thanks, the budget for Falcon is approved.", File.ReadAllText(Path.Combine(_archive.Server.PrintFolder, "m4.txt")));
        }

        [Theory]
        [InlineData("m1", true)]
        [InlineData("m5", false)]
        public void VerifyRecomputesTheHash(string id, bool intact)
        {
            // m1 still matches its stored hash and m5 does not, so verification returns false for
            // m5.
            Assert.Equal(intact, new MessageApi(_client).MessagesVerifyIdGet(id));
        }

        [Fact]
        public void SavedSearchesAreCreatedListedReadUpdatedAndDeleted()
        {
            var api = new SavedSearchApi(_client);
            // The list holds only the created search, since each test's server starts without
            // saved searches.
            var created = api.SavedSearchesPost(new SavedSearchReq { Name = "budget", Query = Keywords("budget", ConditionFieldType.Subject) });
            Assert.Equal(new[] { created.Id }, api.SavedSearchesGet().Select(s => s.Id));
            Assert.Equal("budget", api.SavedSearchesIdGet(created.Id).Name);
            // PUT returns the changed search, and a later GET shows the new type.
            var updated = api.SavedSearchesIdPut(created.Id, new SavedSearchReq { Name = "falcon", Type = SavedSearchType.Auto });
            Assert.Equal(SavedSearchType.Auto, api.SavedSearchesIdGet(created.Id).Type);
            Assert.Equal("falcon", updated.Name);
            api.SavedSearchesIdDelete(created.Id);
            Assert.Empty(api.SavedSearchesGet());
        }

        [Fact]
        public void ASavedSearchRunsPagedOrWhole()
        {
            // A saved search needs no name to be run.
            var saved = new SavedSearchApi(_client).SavedSearchesPost(new SavedSearchReq { Query = Keywords("falcon", ConditionFieldType.Subject) });
            // Paged, only the second of the two matches comes back; the MessageApi route runs it
            // whole.
            var paged = new SavedSearchApi(_client).SavedSearchesIdRunGet(saved.Id, 1, 1);
            Assert.Equal(2, paged.Total);
            Assert.Equal("m4", paged.Documents.Single().Id);
            Assert.Equal(new[] { "m3", "m4" }, new MessageApi(_client).SavedsearchesIdRunGet(saved.Id).Documents.Select(m => m.Id));
        }

        [Fact]
        public void EachSearchIsRecorded()
        {
            // Running a search records it, so the recent list holds exactly this query.
            new MessageApi(_client).MessagesSearchPost(null, null, Keywords("lunch", ConditionFieldType.Subject));
            var recent = new SavedSearchApi(_client).RecentSearchesGet().Single();
            Assert.Equal("lunch", recent.Query.Blocks[0].Conditions[0].Value);
        }

        [Fact]
        public void KeywordListsAreCreatedListedReadUpdatedAndDeleted()
        {
            var api = new KeywordListApi(_client);
            var created = api.KeywordListsPost(new KeywordList { Name = "money", Keywords = { "budget" } });
            Assert.Equal(new[] { "money" }, api.KeywordListsGet().Select(k => k.Name));
            // PUT replaces the whole keyword list rather than adding to it.
            api.KeywordListsIdPut(created.Id, new KeywordList { Name = "money", Keywords = { "budget", "invoice" } });
            Assert.Equal(new[] { "budget", "invoice" }, api.KeywordListsIdGet(created.Id).Keywords);
            api.KeywordListsIdDelete(created.Id);
            Assert.Empty(api.KeywordListsGet());
        }

        [Fact]
        public void AMissingIdFailsWith400BeforeAnyRequest()
        {
            // This client points at an address with no archive server behind it, so each 400 is
            // raised for the null id before any request is sent.
            var offline = new ApiClient("http://127.0.0.1:1/rest", "alice", "secret", ArchiveStandIn.PublicKeyXml);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new MessageApi(offline).MessagesIdGet(null)).ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new SavedSearchApi(offline).SavedSearchesIdGet(null)).ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new KeywordListApi(offline).KeywordListsIdDelete(null)).ErrorCode);
            Assert.Equal(400, Assert.Throws<ApiException>(() => new FoldersApi(offline).FoldersFolderIdMessagesGet(null, null, null)).ErrorCode);
        }

        [Fact]
        public void AnUnknownIdFailsWithTheServersStatus()
        {
            // Unknown ids get the server's 404, with its message in ErrorContent.
            var error = Assert.Throws<ApiException>(() => new MessageApi(_client).MessagesIdGet("nope"));
            Assert.Equal(404, error.ErrorCode);
            Assert.Contains("No message nope", (string)error.ErrorContent);
            Assert.Equal(404, Assert.Throws<ApiException>(() => new SavedSearchApi(_client).SavedSearchesIdRunGet(99, null, null)).ErrorCode);
            Assert.Equal(404, Assert.Throws<ApiException>(() => new MessageApi(_client).MessagesAttachmentGet("m1", "notes.txt", 5, true)).ErrorCode);
        }

        [Fact]
        public void RefusedCredentialsFailWith401()
        {
            // An unknown user name gets 401 even with the known password.
            var stranger = new ApiClient(_archive.Url, "mallory", "secret", ArchiveStandIn.PublicKeyXml);
            Assert.Equal(401, Assert.Throws<ApiException>(() => new FoldersApi(stranger).FoldersGet()).ErrorCode);
        }
    }
}
