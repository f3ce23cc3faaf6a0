/*
 * Maps a pharmacist_info row with an identity primary key, a name, an alias and two dates held as
 * strings; DataClient updates only the name and alias, by ID.
 */
using Evdevio.Generic.Attribute;


namespace Evdevio.Data.Model {
    [DbTable(TableName = "pharmacist_info")]
    public class Pharmacist {

        [DbColumn(ColumnName = "pharmacist_id", IsPrimary = true, IsIdentity = true)]
        public long PharmacistId { get; set; }

        [DbColumn(ColumnName = "name")]
        public string Name { get; set; }

        [DbColumn(ColumnName = "alias_name")]
        public string AliasName { get; set; }

        [DbColumn(ColumnName = "create_date")]
        public string CreateDate { get; set; }

        [DbColumn(ColumnName = "latest_date")]
        public string LatestDate { get; set; }
    }
}
