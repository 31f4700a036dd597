/*
 * Builds a nested WHERE fragment. Terms added at one level are joined with AND, and the child
 * conditions are OR-ed together as one extra AND term. ToSql writes numbered @p placeholders and
 * appends each value to a shared list as it goes, so each placeholder number equals that value's
 * position in the list.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class Condition
    {
        /// <summary>
        /// Each entry is {quoted column plus operator, value}, so the value never enters the SQL
        /// text itself.
        /// </summary>
        private List<object[]> _Terms = new List<object[]>();
        private List<Condition> _Children = new List<Condition>();

        public void Equals(string cColumn, object objValue)
        {
            Add(cColumn, "=", objValue);
        }
        public void GreaterThan(string cColumn, object objValue)
        {
            Add(cColumn, ">", objValue);
        }
        public void LessThan(string cColumn, object objValue)
        {
            Add(cColumn, "<", objValue);
        }
        public void Expression(string cColumn, string cText)
        {
            Add(cColumn, "LIKE", "%" + cText + "%");
        }
        public Condition NewCondition()
        {
            Condition objCondition = new Condition();
            _Children.Add(objCondition);
            return objCondition;
        }
        private void Add(string cColumn, string cOperator, object objValue)
        {
            // An empty column name drops the term without any error.
            if (cColumn != "")
                _Terms.Add(new object[] { Column(cColumn) + " " + cOperator, objValue });
        }
        internal static string Column(string cColumn)
        {
            // Keeps only the part after the last dot, so "t.ID" becomes `ID`; a name with no dot
            // is kept whole.
            return "`" + cColumn.Substring(cColumn.LastIndexOf('.') + 1) + "`";
        }
        internal string ToSql(List<object> objValues)
        {
            List<string> objAnd = new List<string>();
            foreach (object[] objTerm in _Terms)
            {
                // The placeholder index is the list count before adding, e.g. with two values
                // already in the list this term gets @p2.
                objAnd.Add(objTerm[0] + " @p" + objValues.Count);
                objValues.Add(objTerm[1]);
            }
            List<string> objOr = new List<string>();
            foreach (Condition objChild in _Children)
            {
                string strSql = objChild.ToSql(objValues);
                if (strSql != "")
                    objOr.Add(strSql);
            }
            if (objOr.Count > 0)
                objAnd.Add("(" + string.Join(" OR ", objOr) + ")");
            // Returns empty when there are no terms and no non-empty children, so an empty child
            // adds no stray parentheses to its parent.
            return objAnd.Count == 0 ? "" : "(" + string.Join(" AND ", objAnd) + ")";
        }
    }
}
