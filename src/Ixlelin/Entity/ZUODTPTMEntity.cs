/*
 * Maps the ZUODTPTM code and name columns onto properties; ODTP_CODE_ holds the code column name
 * as a constant.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZUODTPTMEntity : EntityObject
    {
        public const string ODTP_CODE_ = "ODTP_CODE";
        [AttributeMapping(TableName = "ZUODTPTM", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE { get; set; }
        [AttributeMapping(TableName = "ZUODTPTM", ColumnName = "ODTP_NAME")]
        public string ODTP_NAME { get; set; }
    }
}
