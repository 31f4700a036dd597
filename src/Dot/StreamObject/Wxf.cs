/*
 * Collects query results as string rows. XDeclareStart clears the columns and rows, and XDeclare
 * adds columns. For each row, call AddNew, set the values by name, then call Update to append it.
 * Values are stored as invariant-culture strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Dot.StreamObject
{
    public class Wxf
    {
        private VContexts _Row;
        public List<AttributeMapping> Columns = new List<AttributeMapping>();
        public List<VContexts> Rows = new List<VContexts>();

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
        }
        public void XDeclare(AttributeMapping objAttributeMapping)
        {
            Columns.Add(objAttributeMapping);
        }
        public void XDeclareFinal()
        {
        }
        public void AddNew()
        {
            _Row = new VContexts();
        }
        /// <summary>
        /// AddNew must run first; a null value is stored as empty.
        /// </summary>
        public object this[string cName] { set { _Row[cName] = Convert.ToString(value, CultureInfo.InvariantCulture); } }
        public string PK_DATA { get { return _Row["PK_DATA"]; } set { _Row["PK_DATA"] = value; } }
        public void Update()
        {
            // Appends the current row object itself, so further setter calls without a new AddNew
            // change the row already added.
            Rows.Add(_Row);
        }
    }
}
