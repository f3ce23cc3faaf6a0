/*
 * Resolves the table name for an entity type from its DbTable attribute, or else from the type
 * name.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Evdevio.Generic
{
    public class GenericUtil
    {
        public static String GetDbTableName(Type TEntity)
        {
            String tblName = String.Empty;
            System.Attribute[] attrList = System.Attribute.GetCustomAttributes(TEntity);
            if (attrList != null && attrList.Length > 0)
            {
                foreach (System.Attribute attr in attrList)
                {
                    // The first DbTable attribute found wins; if its TableName is null or empty,
                    // the name is derived from the type name below.
                    if ((attr is Attribute.DbTable))
                    {
                        tblName = ((Attribute.DbTable)attr).TableName;
                        break;
                    }
                }
            }

            if (String.IsNullOrEmpty(tblName))
            {
                tblName = TEntity.Name;

                // Inserts "_" before each capital that has a preceding char, then lowercases:
                // "DrugImageInfo" becomes "drug_image_info". Matches do not overlap, so "ABC"
                // becomes "a_bc".
                string pattern = @"([^^])([A-Z])";
                string replacement = "$1_$2";
                tblName = Regex.Replace(tblName, pattern, replacement).ToLower();
            }

            return tblName;
        }
    }
}
