/*
 * Maps three MORDTLM columns onto properties of the same names through AttributeMapping; MO_NO_
 * holds the MO_NO column name as a string constant.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class MORDTLMEntity : EntityObject
    {
        public const string MO_NO_ = "MO_NO";
        [AttributeMapping(TableName = "MORDTLM", ColumnName = "MO_NO")]
        public string MO_NO { get; set; }
        [AttributeMapping(TableName = "MORDTLM", ColumnName = "MO_LINE_NO")]
        public int MO_LINE_NO { get; set; }
        [AttributeMapping(TableName = "MORDTLM", ColumnName = "MO_AGENDA")]
        public string MO_AGENDA { get; set; }
    }
}
