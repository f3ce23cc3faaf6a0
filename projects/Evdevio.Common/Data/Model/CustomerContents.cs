/*
 * Maps a customer_contents row: the customer ID, issue date and sequence number form a three-part
 * primary key, and the content category is the only non-key column.
 */
using Evdevio.Generic.Attribute;

namespace Evdevio.Data.Model {

    [DbTable(TableName = "customer_contents")]
    public class CustomerContents {

        [DbColumn(ColumnName = "customer_id", IsPrimary = true)]
        public long CustomerId { get; set; }

        [DbColumn(ColumnName = "issue_date", IsPrimary = true)]
        public string IssueDate { get; set; }

        [DbColumn(ColumnName = "content_seq", IsPrimary = true)]
        public long ContentSeq { get; set; }

        [DbColumn(ColumnName = "content_category")]
        public string ContentCategory { get; set; }

    }
}
