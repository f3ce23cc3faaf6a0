/*
 * Maps a row of the customer table to properties through DbTable and DbColumn attributes, with
 * every value except the numeric key held as a string. DataClient returns these from its customer
 * queries and sends a subset of them when updating.
 */
using Evdevio.Generic.Attribute;

namespace Evdevio.Data.Model {

    [DbTable(TableName = "customer")]
    public class Customer {

        /// <summary>
        /// customer_id is marked both primary and identity, and it is the only key column here.
        /// </summary>
        [DbColumn(ColumnName = "customer_id", IsPrimary = true, IsIdentity = true)]
        public long CustomerId { get; set; }

        [DbColumn(ColumnName = "name")]
        public string Name { get; set; }

        [DbColumn(ColumnName = "birth_date")]
        public string BirthDate { get; set; }

        [DbColumn(ColumnName = "gender_code")]
        public string GenderCode { get; set; }

        /// <summary>
        /// Sent to the data server as LimitedServices by DataClient.UpdateCustomerServiceData.
        /// </summary>
        [DbColumn(ColumnName = "restrict_services")]
        public string RestrictServices { get; set; }

        [DbColumn(ColumnName = "first_visit_date")]
        public string FirstVisitDate { get; set; }

        [DbColumn(ColumnName = "latest_visit_date")]
        public string LatestVisitDate { get; set; }

        [DbColumn(ColumnName = "memo")]
        public string Memo { get; set; }

        [DbColumn(ColumnName = "update_date")]
        public string UpdateDate { get; set; }

        [DbColumn(ColumnName = "resv1")]
        public string Resv1 { get; set; }

        [DbColumn(ColumnName = "resv2")]
        public string Resv2 { get; set; }

        [DbColumn(ColumnName = "resv3")]
        public string Resv3 { get; set; }

        [DbColumn(ColumnName = "resv4")]
        public string Resv4 { get; set; }

        [DbColumn(ColumnName = "resv5")]
        public string Resv5 { get; set; }

    }
}
