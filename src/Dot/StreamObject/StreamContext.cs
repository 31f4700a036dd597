/*
 * Maps objects whose properties carry AttributeMapping onto MySQL rows. It builds SELECT,
 * INSERT/UPDATE and DELETE text from those properties and binds their values as positional
 * parameters @p0, @p1 and so on. It also copies result columns back into properties by column
 * name. Every statement goes through Run, which uses the held connection and transaction when
 * there is one and otherwise opens a connection just for that call. With Writeable set, the first
 * statement opens a connection and a transaction that stay open; Commit and RollBack end the
 * transaction and start the next one, and Close drops both. Primary-key columns are read from
 * information_schema once per table name and cached for all instances.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace Dot.StreamObject
{
    public class StreamContext
    {
        /// <summary>
        /// Static cache of primary-key column names, keyed by table name alone and shared by every
        /// context; KeyColumns reads and fills it under a lock.
        /// </summary>
        private static Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();
        /// <summary>
        /// Both stay null until the first statement runs on a Writeable context, and become null
        /// again after Close.
        /// </summary>
        private string _ConnectionString;
        private MySqlConnection _Connection;
        private MySqlTransaction _Transaction;
        /// <summary>
        /// When true, all statements share one connection and transaction until Close. When false,
        /// each call opens and closes its own connection with no transaction.
        /// </summary>
        public bool Writeable;

        public StreamContext(string cDbName)
        {
            // ConnectionStrings returns null for an unknown name, so a missing entry makes
            // construction fail with a NullReferenceException.
            _ConnectionString = ConfigurationManager.ConnectionStrings[cDbName].ConnectionString;
        }
        public void Commit()
        {
            // Before any statement has run on a Writeable context there is no transaction, and the
            // call does nothing.
            if (_Transaction == null)
                return;
            _Transaction.Commit();
            // A new transaction starts at once, so later statements stay transactional on the same
            // connection.
            _Transaction = _Connection.BeginTransaction();
        }
        public void RollBack()
        {
            if (_Transaction == null)
                return;
            _Transaction.Rollback();
            // As with Commit, the rollback is followed by a fresh transaction on the same
            // connection.
            _Transaction = _Connection.BeginTransaction();
        }
        public void Close()
        {
            if (_Connection == null)
                return;
            // No Commit is issued here, so work done since the last Commit is not committed by
            // Close.
            _Connection.Close();
            _Connection = null;
            _Transaction = null;
        }
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            // Runs the full query without forcing a LIMIT and keeps only the first entity, or
            // returns null when there are no rows.
            return RetrieveEntitys(objCriteria).FirstOrDefault();
        }
        public void RetrieveEntity(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            List<string> objNames = new List<string>();
            // KeyWhere appends the key values to objValues, so the parameters start at @p0 and
            // follow the order of the key properties.
            string strSql = "SELECT * FROM " + Condition.Column(Table(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, objValues) + " LIMIT 1";
            // When no row matches, the entity is left untouched and keeps its current Verified
            // value, which is how callers detect a missing row.
            foreach (object[] objRow in Read(strSql, objValues, objNames))
                Fill(objEntity, objNames, objRow);
        }
        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            List<object> objValues = new List<object>();
            List<string> objNames = new List<string>();
            // ToSql adds the condition's parameter values to objValues; an empty string means the
            // query has no filter.
            string strWhere = objCriteria.NewCondition().ToSql(objValues);
            // Order is appended exactly as given, and a Top of zero or less adds no LIMIT.
            string strSql = "SELECT * FROM " + Condition.Column(Table(objCriteria.EntityType)) + (strWhere == "" ? "" : " WHERE " + strWhere)
                + objCriteria.Order + (objCriteria.Top > 0 ? " LIMIT " + objCriteria.Top : "");
            List<EntityObject> objEntitys = new List<EntityObject>();
            foreach (object[] objRow in Read(strSql, objValues, objNames))
            {
                // EntityType must have a parameterless constructor and derive from EntityObject,
                // or CreateInstance or the cast throws.
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                Fill(objEntity, objNames, objRow);
                objEntitys.Add(objEntity);
            }
            return objEntitys;
        }
        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            // Throws InvalidCastException if any entity returned is not a T.
            return RetrieveEntitys(objCriteria).Cast<T>().ToList();
        }
        public void SaveChanges(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            List<string> objSets = new List<string>();
            // Every mapped property goes into SET, key columns included. Each parameter number
            // equals the value's position in objValues, so names and values stay aligned.
            foreach (PropertyInfo objProperty in Mapped(objEntity.GetType()))
            {
                objSets.Add(Condition.Column(Column(objProperty)) + " = @p" + objValues.Count);
                objValues.Add(objProperty.GetValue(objEntity));
            }
            // Verified chooses the statement: false gives MySQL's INSERT ... SET and true gives
            // UPDATE. For three mapped properties with MO_NO as the key, SET uses @p0 to @p2 and
            // the key term reads MO_NO = @p3.
            string strSql = (objEntity.Verified ? "UPDATE " : "INSERT INTO ") + Condition.Column(Table(objEntity.GetType())) + " SET " + string.Join(", ", objSets);
            if (objEntity.Verified)
                strSql += " WHERE " + KeyWhere(objEntity, objValues);
            Execute(strSql, objValues.ToArray());
            // This is reached only if Execute did not throw, so a second save of the same object
            // becomes an UPDATE.
            objEntity.Verified = true;
        }
        public void DeleteEntity(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            string strSql = "DELETE FROM " + Condition.Column(Table(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, objValues);
            Execute(strSql, objValues.ToArray());
        }

        internal List<string> KeyColumns(string cTable)
        {
            // The lock keeps lookups one at a time, and the information_schema query runs while it
            // is held.
            lock (_Keys)
            {
                if (!_Keys.ContainsKey(cTable))
                    _Keys[cTable] = Rows("SELECT COLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE WHERE TABLE_SCHEMA = DATABASE()"
                        + " AND TABLE_NAME = @p0 AND CONSTRAINT_NAME = 'PRIMARY'", cTable).Select(objRow => objRow["COLUMN_NAME"]).ToList();
                // The cached list itself is returned, not a copy.
                return _Keys[cTable];
            }
        }
        internal List<VContexts> Rows(string cSql, params object[] objValues)
        {
            List<string> objNames = new List<string>();
            List<VContexts> objRows = new List<VContexts>();
            foreach (object[] objRow in Read(cSql, objValues, objNames))
            {
                VContexts objContexts = new VContexts();
                // Every value becomes an invariant-culture string, and a NULL column comes back as
                // "". For example, an unset ZCHG_DATE reads as "".
                for (int i = 0; i < objNames.Count; i++)
                    objContexts[objNames[i]] = Convert.ToString(objRow[i], CultureInfo.InvariantCulture);
                objRows.Add(objContexts);
            }
            return objRows;
        }
        internal int Execute(string cSql, params object[] objValues)
        {
            // Returns the affected-row count reported by ExecuteNonQuery.
            return Run(cSql, objValues, objCommand => objCommand.ExecuteNonQuery());
        }
        internal List<object[]> Read(string cSql, IList<object> objValues, List<string> objNames)
        {
            return Run(cSql, objValues, objCommand =>
            {
                List<object[]> objRows = new List<object[]>();
                using (MySqlDataReader objReader = objCommand.ExecuteReader())
                {
                    // Column names are appended to the caller's list as a side effect, in result
                    // order, even when no row follows; callers pass an empty list.
                    for (int i = 0; i < objReader.FieldCount; i++)
                        objNames.Add(objReader.GetName(i));
                    while (objReader.Read())
                    {
                        object[] objRow = new object[objReader.FieldCount];
                        objReader.GetValues(objRow);
                        // DBNull is turned into null, so Fill and Rows only need to handle null.
                        objRows.Add(objRow.Select(objValue => objValue is DBNull ? null : objValue).ToArray());
                    }
                }
                return objRows;
            });
        }
        private T Run<T>(string cSql, IList<object> objValues, Func<MySqlCommand, T> objWork)
        {
            // The shared connection and its transaction are opened lazily, on the first statement
            // after construction or Close.
            if (Writeable && _Connection == null)
            {
                _Connection = Open();
                _Transaction = _Connection.BeginTransaction();
            }
            // Without a held connection, the statement gets its own connection, which the finally
            // block closes.
            MySqlConnection objConnection = _Connection ?? Open();
            try
            {
                using (MySqlCommand objCommand = new MySqlCommand(cSql, objConnection, _Transaction))
                {
                    for (int i = 0; i < objValues.Count; i++)
                        objCommand.Parameters.AddWithValue("@p" + i, objValues[i] is DateTime && (DateTime)objValues[i] == DateTime.MinValue ? null : objValues[i]);
                    return objWork(objCommand);
                }
            }
            finally
            {
                // Only a connection opened for this call is closed; the held one stays open.
                if (objConnection != _Connection)
                    objConnection.Close();
            }
        }
        private MySqlConnection Open()
        {
            MySqlConnection objConnection = new MySqlConnection(_ConnectionString);
            objConnection.Open();
            return objConnection;
        }
        private string KeyWhere(EntityObject objEntity, List<object> objValues)
        {
            List<string> objKeys = KeyColumns(Table(objEntity.GetType()));
            List<string> objTerms = new List<string>();
            // Only mapped properties whose column is in the table's primary key take part, in
            // property order. Their parameter numbers continue from the values already in
            // objValues.
            foreach (PropertyInfo objProperty in Mapped(objEntity.GetType()).Where(objProperty => objKeys.Contains(Column(objProperty))))
            {
                objTerms.Add(Condition.Column(Column(objProperty)) + " = @p" + objValues.Count);
                objValues.Add(objProperty.GetValue(objEntity));
            }
            return string.Join(" AND ", objTerms);
        }
        private static void Fill(EntityObject objEntity, List<string> objNames, object[] objRow)
        {
            foreach (PropertyInfo objProperty in Mapped(objEntity.GetType()))
            {
                // Each property finds its value by matching its column name against the result's
                // column names.
                object objValue = objRow[objNames.IndexOf(Column(objProperty))];
                Type objType = objProperty.PropertyType;
                Type objValueType = Nullable.GetUnderlyingType(objType) ?? objType;
                // Non-null values are converted to the underlying type of a Nullable; enums go
                // through Enum.ToObject, so a stored value can become DayOfWeek.Monday. A null
                // gives "" for string, null for a Nullable type, and the default otherwise, such
                // as 0 or DateTime.MinValue.
                objProperty.SetValue(objEntity, objValue != null ? (objValueType.IsEnum ? Enum.ToObject(objValueType, objValue) : Convert.ChangeType(objValue, objValueType))
                    : objType == typeof(string) ? "" : Activator.CreateInstance(objType));
            }
            // The entity is marked as loaded from the database, so SaveChanges will update it
            // rather than insert it.
            objEntity.Verified = true;
        }
        private static IEnumerable<PropertyInfo> Mapped(Type objType)
        {
            // Inherited AttributeMapping attributes count as well.
            return objType.GetProperties().Where(objProperty => objProperty.IsDefined(typeof(AttributeMapping), true));
        }
        private static string Column(PropertyInfo objProperty)
        {
            return objProperty.GetCustomAttribute<AttributeMapping>(true).ColumnName;
        }
        private static string Table(Type objType)
        {
            // The table name comes from the first mapped property, and a type with no mapped
            // property throws from First.
            return Mapped(objType).First().GetCustomAttribute<AttributeMapping>(true).TableName;
        }
    }
}
