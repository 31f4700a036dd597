/*
 * Process hands out the next document number for a company, order type and class, using the
 * ZZHDKYTM counter row.
 */
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZHDKeyLib
    {
        public StreamContext Trans;
        public string COMP_CODE = "";
        public string ODTP_CODE = "";
        public string ODTP_CLASS_CODE = "";
        public string ORD_NO = "";

        public void Process()
        {
            // FOR UPDATE locks the counter row when this runs inside a transaction, which keeps
            // the read and the REPLACE below together.
            VContexts objRow = Trans.Rows("SELECT PREFIX, LAST_NO FROM ZZHDKYTM WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2 FOR UPDATE",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE).FirstOrDefault() ?? new VContexts();
            // With no row, the prefix falls back to ODTP_CODE and LAST_NO reads as zero, so
            // numbering starts at 1.
            string strPrefix = objRow.Count == 0 ? ODTP_CODE : objRow["PREFIX"];
            int intNo = objRow.getInteger("LAST_NO") + 1;
            Trans.Execute("REPLACE INTO ZZHDKYTM (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, PREFIX, LAST_NO) VALUES (@p0, @p1, @p2, @p3, @p4)",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, strPrefix, intNo);
            // The number is padded to six digits, e.g. prefix "PO" and 42 give "PO000042".
            ORD_NO = strPrefix + intNo.ToString("D6");
        }
    }
}
