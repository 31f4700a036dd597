/*
 * Maps MORHDTM columns one-to-one onto properties of the same names through AttributeMapping. The
 * columns cover the record number, revision, status, order type, company, remarks, the add and
 * change audit fields, six security codes and a numeric security right.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class MORHDTMEntity : EntityObject
    {
        /// <summary>
        /// MO_NO_ holds the MO_NO column name as a string constant.
        /// </summary>
        public const string MO_NO_ = "MO_NO";
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "MO_NO")]
        public string MO_NO { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_XREV")]
        public int ODTP_XREV { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "MO_ODTP_RMKS")]
        public string MO_ODTP_RMKS { get; set; }
        /// <summary>
        /// The date properties are non-nullable, so they read as DateTime.MinValue until set.
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZADD_USER")]
        public string ZADD_USER { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER { get; set; }
        /// <summary>
        /// These are six parallel security code columns, each a plain string mapped to the column
        /// of the same name.
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1 { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2 { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3 { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4 { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5 { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6 { get; set; }
        /// <summary>
        /// ZZDataPermission filters on this column name: when an auth row exists, it adds
        /// ZSECURITY_RIGHT &lt; SECURITY_RIGHT + 1, which keeps only rows at or below the user's
        /// right.
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT { get; set; }
    }
}
