/*
 * Turns the search form's choices into a SearchQuery. The checked scopes decide which message
 * fields the keyword text is matched against, and the date range is copied across unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ErgoRestLib.Model;
using ErgoRestLib.Model.Enum;

namespace BriteLix.ArchivedSearch
{
    public class SearchCriteria
    {
        public string SearchFor { get; set; }
        public DateTime SearchFrom { get; set; }
        public DateTime SearchTo { get; set; }
        public bool InSender { get; set; }
        public bool InRecipients { get; set; }
        public bool InSubject { get; set; }
        public bool InBody { get; set; }
        public bool InAttachment { get; set; }

        /// <summary>
        /// Builds the search query from the criteria.
        /// </summary>
        /// <returns></returns>
        public SearchQuery ToSearchQuery()
        {
            // Each flag adds its own group of fields. For example, InSender plus InSubject gives
            // From, Participants, Subject. With no flag set, the list stays empty.
            var fields = new List<ConditionFieldType>();
            if (InSender)
            {
                fields.Add(ConditionFieldType.From);
                fields.Add(ConditionFieldType.Participants);
            }
            if (InRecipients)
            {
                fields.Add(ConditionFieldType.To);
                fields.Add(ConditionFieldType.Cc);
                fields.Add(ConditionFieldType.Bcc);

            }
            if (InSubject) fields.Add(ConditionFieldType.Subject);
            if (InBody) fields.Add(ConditionFieldType.BodyText);
            if (InAttachment)
            {
                // The attachment scope adds all four attachment field types at once.
                fields.Add(ConditionFieldType.Attach);
                fields.Add(ConditionFieldType.NotIndexedAttachment);
                fields.Add(ConditionFieldType.NotIndexedAttachmentContent);
                fields.Add(ConditionFieldType.Attachment);

            }

            // The whole SearchFor text goes into a single Keywords condition over every chosen
            // field, not one condition per field.
            var condition = new QueryCondition()
            {
                Name = ConditionNameType.Keywords,
                Value = SearchFor,
                Field = fields
            };

            var block = new QueryBlock()
            {
                Conditions = new List<QueryCondition>() { condition }
            };

            // The query holds one block with that one condition. From and To take SearchFrom and
            // SearchTo exactly as given.
            var query = new SearchQuery()
            {
                From = SearchFrom,
                To = SearchTo,
                Blocks = new List<QueryBlock>() { block }
            };

            return query;
        }
    }
}
