/*
 * Renders a datalist of options from a stored query, plus a span that shows the label of the
 * option whose value equals the current text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    public class WebBrowser
    {
        public string UGET_CODE = "";
        public string Data_Viewer = "";
        public string ACTIVE_FIELD = "";

        public void Render(HtmlTextWriter objTextWriter, string cName, string cText, StreamContext objTrans)
        {
            ZZSQLStatement objStatement = new ZZSQLStatement();
            objStatement.Trans = objTrans;
            objStatement.Process(UGET_CODE);
            objStatement.oZZQLite.Make();
            // The value column is the select item matching ACTIVE_FIELD as "table.column", or the
            // first column when none matches; the label comes from the next column.
            int intField = Math.Max(0, objStatement.oZZQLite.AttributeMappings.FindIndex(objItem => objItem.TableName + "." + objItem.ColumnName == ACTIVE_FIELD));
            string strName = "";
            objTextWriter.Write("<datalist id=\"{0}_list\">", cName);
            // Restrict is left at zero here, so Make adds no LIMIT, and the query runs with no
            // parameters.
            foreach (object[] objRow in objTrans.Read(objStatement.oZZQLite.SQLStatement, new object[0], new List<string>()))
            {
                string strValue = Convert.ToString(objRow[intField]);
                // When the value is the last column, the label is empty.
                string strLabel = intField + 1 < objRow.Length ? Convert.ToString(objRow[intField + 1]) : "";
                // When several rows share the value, the label of the last one is shown.
                if (strValue == cText)
                    strName = strLabel;
                objTextWriter.Write("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlEncode(strValue), HttpUtility.HtmlEncode(strLabel));
            }
            objTextWriter.Write("</datalist><span id=\"{0}_XREF\">{1}</span>", cName, HttpUtility.HtmlEncode(strName));
        }
    }
}
