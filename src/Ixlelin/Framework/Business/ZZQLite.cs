/*
 * Takes a stored SELECT and derives a column mapping from its select list. It then collects LIKE
 * filters, which Make appends as a WHERE clause along with an optional LIMIT.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZQLite
    {
        private string _Sql;
        private int _Restrict;
        private List<string> _Where = new List<string>();
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public string SQLStatement = "";

        public ZZQLite(string cSql, int iRestrict)
        {
            _Sql = cSql;
            _Restrict = iRestrict;
            // Each select-list item is expected as "table.column"; the column part becomes both
            // ColumnName and Name.
            Match objMatch = Regex.Match(cSql, @"SELECT\s+(.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (string strColumn in objMatch.Groups[1].Value.Split(','))
            {
                string[] objParts = strColumn.Trim().Split('.');
                AttributeMappings.Add(new AttributeMapping { TableName = objParts[0], ColumnName = objParts[1], Name = objParts[1] });
            }
        }
        public void AddXWhereClause(string cKind, string cColumns, string cValue)
        {
            if (string.IsNullOrEmpty(cColumns) || string.IsNullOrEmpty(cValue))
                return;
            List<string> objTerms = new List<string>();
            // The kind ZZLOOKUP_ANY_COLUMN takes ';'-separated columns and OR-s them together; any
            // other kind treats the whole string as one column.
            foreach (string strColumn in cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
            {
                // A column matches by "table.column" or by its bare name. Unknown columns are
                // skipped, and when none match, no clause is added.
                AttributeMapping objMapping = AttributeMappings.Find(objItem => strColumn == objItem.TableName + "." + objItem.ColumnName || strColumn == objItem.ColumnName);
                if (objMapping != null)
                    objTerms.Add(objMapping.TableName + "." + objMapping.ColumnName + " LIKE '%" + cValue.Replace("\\", "\\\\").Replace("'", "''") + "%'");
            }
            if (objTerms.Count > 0)
                _Where.Add("(" + string.Join(" OR ", objTerms) + ")");
        }
        public void Make()
        {
            // Filters are AND-ed after the stored text, e.g. two filters and a limit of 50 give
            // "... WHERE (a) AND (b) LIMIT 50".
            SQLStatement = _Sql + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "") + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }
    }
}
