/*
 * Holds an entity type, a row limit, one root condition and an ORDER BY clause that is built up
 * one call at a time.
 */
using System;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        internal Type EntityType;
        internal string Order = "";
        private Condition _Condition = new Condition();
        public int Top;

        public CriteriaRetrieve(Type objType)
        {
            EntityType = objType;
        }
        /// <summary>
        /// Returns the same root condition on every call; it does not create a child.
        /// </summary>
        public Condition NewCondition()
        {
            return _Condition;
        }
        public void OrderBy(string cColumn, bool bAscending)
        {
            // The first call adds " ORDER BY " and later calls add a comma, e.g. ("a.X", true)
            // then ("Y", false) gives " ORDER BY `X` ASC, `Y` DESC".
            Order += (Order == "" ? " ORDER BY " : ", ") + Condition.Column(cColumn) + (bAscending ? " ASC" : " DESC");
        }
    }
}
