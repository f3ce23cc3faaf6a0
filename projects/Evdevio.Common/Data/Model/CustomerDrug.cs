/*
 * Maps a customer_drug row whose primary key is marked as the pair of customer ID and drug code,
 * with a latest date held as a string plus three reserved string columns.
 */
using Evdevio.Generic.Attribute;

namespace Evdevio.Data.Model {

    [DbTable(TableName = "customer_drug")]
    public class CustomerDrug {

        [DbColumn(ColumnName = "customer_id", IsPrimary = true)]
        public long CustomerId { get; set; }

        [DbColumn(ColumnName = "drug_code", IsPrimary = true)]
        public string DrugCode { get; set; }

        [DbColumn(ColumnName = "latest_date")]
        public string LatestDate { get; set; }

        [DbColumn(ColumnName = "resv1")]
        public string Resv1 { get; set; }

        [DbColumn(ColumnName = "resv2")]
        public string Resv2 { get; set; }

        [DbColumn(ColumnName = "resv3")]
        public string Resv3 { get; set; }

    }
}
