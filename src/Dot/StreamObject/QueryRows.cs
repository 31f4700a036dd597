/*
 * Forward-only cursor over rows read through a StreamContext. Set CommandText and Top, call Open,
 * then loop while EOF is false, reading columns by index and calling MoveNext, and finish with
 * Close.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class QueryRows
    {
        private StreamContext _Trans;
        private List<object[]> _Rows;
        private int _Index;
        public string CommandText = "";
        public int Top;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }
        public void Open()
        {
            _Rows = _Trans.Read(CommandText, new object[0], new List<string>());
            // A Top of zero or less keeps every row; otherwise the rows past Top are dropped after
            // the full read.
            if (Top > 0 && _Rows.Count > Top)
                _Rows.RemoveRange(Top, _Rows.Count - Top);
            _Index = 0;
        }
        public bool EOF { get { return _Index >= _Rows.Count; } }
        /// <summary>
        /// Reads column iIndex of the current row, which is valid only while EOF is false.
        /// </summary>
        public object this[int iIndex] { get { return _Rows[_Index][iIndex]; } }
        public void MoveNext()
        {
            _Index++;
        }
        public void Close()
        {
            _Rows = null;
        }
    }
}
