/*
 * Attribute naming a class's table; GenericUtil.GetDbTableName reads its TableName.
 */
using System;

namespace Evdevio.Generic.Attribute
{
    public class DbTable : System.Attribute
    {
        public String TableName { get; set; }
    }
}
