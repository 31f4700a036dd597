/*
 * Property attribute that holds a table name, a column name and a name, each empty unless set.
 */
using System;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName = "";
        public string ColumnName = "";
        public string Name = "";
    }
}
