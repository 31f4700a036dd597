/*
 * Paged grid. Process runs a stored query with the collected filters and copies each row into a
 * Wxf, with a PK_DATA key built from the primary-key columns. It then works out the page count and
 * the current page. Render writes that page as an HTML table followed by page links. OnInit must
 * run before Process so the posted page is read, and Process must run before Render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebCellsPanel
    {
        /// <summary>
        /// Filters are kept as {kind, columns, value} and passed to ZZQLite only in Process, once
        /// the query text has been loaded.
        /// </summary>
        private List<string[]> _Where = new List<string[]>();
        private Wxf _Wxf = new Wxf();
        public string ZZMUKI_EDITION = "";
        public string Name = "";
        public string UID_CODE = "";
        public string USQL_CODE = "";
        public string STATUS_CODE = "";
        public bool IsRender;
        public string DbName = "";
        public int PageSize;
        public bool WxfLook_Up;
        public StreamContext Trans;
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string ZZEventArgs = "";
        public string Pointer_Value = "";
        public VContexts VIEW_STATUS = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            // Reads the page from the "<Name>_PAGE" form field that Render writes, so the page
            // number is carried across posts.
            VIEW_STATUS["PAGE"] = objHttpContext.Request[Name + "_PAGE"];
        }
        public void AddXWhereClause(string cKind, string cColumns, string cValue)
        {
            _Where.Add(new string[] { cKind, cColumns, cValue });
        }
        public void Process()
        {
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = Trans;
            objZZSQLStatement.UID_CODE = UID_CODE;
            objZZSQLStatement.Process(USQL_CODE);
            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;
            foreach (string[] objWhere in _Where)
                objZZQLite.AddXWhereClause(objWhere[0], objWhere[1], objWhere[2]);
            objZZQLite.Make();

            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Open();
            _Wxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
                _Wxf.XDeclare(objAttributeMapping);
            _Wxf.XDeclareFinal();
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            // Values are read by position, which lines up because Columns came from the same
            // select list that produced the result.
            for (; !objQueryRows.EOF; objQueryRows.MoveNext())
            {
                List<string> objKeys = new List<string>();
                _Wxf.AddNew();
                for (int i = 0; i < _Wxf.Columns.Count; i++)
                {
                    AttributeMapping objAttributeMapping = _Wxf.Columns[i];
                    _Wxf[objAttributeMapping.Name] = objQueryRows[i];
                    // Checks whether this column is a key of its table; each key cell adds the
                    // encoded "column=value" text from ZZGeneral.Base64Encoder.
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                        objKeys.Add(ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objQueryRows[i]));
                }
                // PK_DATA joins the encoded pairs with '|', e.g. two key columns give two encoded
                // parts around one '|', and a row with no key columns gets an empty PK_DATA.
                _Wxf.PK_DATA = string.Join("|", objKeys);
                _Wxf.Update();
            }
            objQueryRows.Close();
            // Ceiling division: 45 rows with a PageSize of 20 give 3 pages, and no rows still give
            // 1; PageSize must be positive.
            VIEW_STATUS["PAGES"] = Math.Max(1, (_Wxf.Rows.Count + PageSize - 1) / PageSize).ToString();
            // Clamps the posted page into 1..PAGES; a missing or non-numeric page reads as 0 and
            // becomes 1.
            VIEW_STATUS["PAGE"] = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), VIEW_STATUS.getInteger("PAGES")).ToString();
        }
        public void Render(HtmlTextWriter objTextWriter, ZZCaptions objCaptions)
        {
            // Nothing is written unless IsRender is set.
            if (!IsRender)
                return;
            objTextWriter.Write("<table class=\"grid\"><tr>");
            foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
                objTextWriter.Write("<th>{0}</th>", HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + objAttributeMapping.ColumnName)));
            objTextWriter.Write("</tr>");
            int intPage = VIEW_STATUS.getInteger("PAGE");
            // For example, page 2 with a PageSize of 20 skips 20 rows and shows the next 20.
            foreach (VContexts objRow in _Wxf.Rows.Skip((intPage - 1) * PageSize).Take(PageSize))
            {
                // Clicking a row posts RETRIEVE|PICKUP with its PK_DATA, and the row whose key
                // equals Pointer_Value gets the ZZPointer class.
                objTextWriter.Write("<tr onclick=\"ZZPost('RETRIEVE|PICKUP','VIEW','{0}')\"{1}>", objRow["PK_DATA"],
                    objRow["PK_DATA"] == Pointer_Value ? " class=\"ZZPointer\"" : "");
                foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
                    objTextWriter.Write("<td>{0}</td>", HttpUtility.HtmlEncode(objRow[objAttributeMapping.Name]));
                objTextWriter.Write("</tr>");
            }
            // Writes the current page back as a hidden field for the next OnInit to read.
            objTextWriter.Write("</table><input type=\"hidden\" name=\"{0}_PAGE\" value=\"{1}\">", Name, intPage);
            // Writes one link per page, each calling ZZPage with the panel name and that page's
            // number.
            for (int i = 1; i <= VIEW_STATUS.getInteger("PAGES"); i++)
                objTextWriter.Write(" <a href=\"#\" onclick=\"ZZPage('{0}',{1})\">{1}</a>", Name, i);
        }
    }
}
