/*
 * Attribute holding a column name plus Convert, IsPrimary and IsIdentity flags for a mapped
 * member.
 */
using System;

namespace Evdevio.Generic.Attribute
{
    public class DbColumn : System.Attribute
    {
        public bool Convert { get; set; }

        public bool IsPrimary { get; set; }

        public bool IsIdentity { get; set; }

        public String ColumnName { get; set; }

    }
}
