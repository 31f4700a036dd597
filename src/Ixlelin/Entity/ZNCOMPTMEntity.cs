/*
 * Maps the ZNCOMPTM code and name columns onto properties; COMP_CODE_ holds the code column name
 * as a constant.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZNCOMPTMEntity : EntityObject
    {
        public const string COMP_CODE_ = "COMP_CODE";
        [AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE { get; set; }
        [AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_NAME")]
        public string COMP_NAME { get; set; }
    }
}
