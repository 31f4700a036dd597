/*
 * getDefault sets PK_COLUMN_BIT to whether the column is among the key columns Trans reports for
 * the table.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZCOLUMN
    {
        public StreamContext Trans;
        public bool PK_COLUMN_BIT;

        public void getDefault(string cTable, string cColumn)
        {
            PK_COLUMN_BIT = Trans.KeyColumns(cTable).Contains(cColumn);
        }
    }
}
