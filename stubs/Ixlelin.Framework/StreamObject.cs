// Replacement of the maker's Dot.StreamObject (ORM), written from its callers: entities mapped to
// SQLite tables through AttributeMapping, over Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using Ixlelin.Framework;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// Base of the entities; Verified once loaded from or saved to the database.
	/// </summary>
	public class EntityObject
	{
		private bool _Verified = false;

		public bool Verified
		{
			get { return _Verified; }
			set { _Verified = value; }
		}
	}

	/// <summary>
	/// Maps a property to a table's column; Name is the column's name in a Wxf.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		private string _TableName = "";
		private string _ColumnName = "";
		private string _Name = "";

		public string TableName
		{
			get { return _TableName; }
			set { _TableName = value; }
		}

		public string ColumnName
		{
			get { return _ColumnName; }
			set { _ColumnName = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
	}

	/// <summary>
	/// A business rule broken on a field: Name the field, Logistic the code, Refx the value.
	/// </summary>
	public class LogisticException : Exception
	{
		private string _Name;
		private string _Logistic;
		private string _Refx;

		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			_Name = cName;
			_Logistic = cLogistic;
			_Refx = cRefx;
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Logistic
		{
			get { return _Logistic; }
			set { _Logistic = value; }
		}

		public string Refx
		{
			get { return _Refx; }
			set { _Refx = value; }
		}
	}

	/// <summary>
	/// A where-clause: its own terms AND-ed, its child groups OR-ed together.
	/// </summary>
	public class Condition
	{
		private List<string> _FORMATS = new List<string>();
		private List<object> _VALUES = new List<object>();
		private List<Condition> _CHILDREN = new List<Condition>();

		public void Equals(string cColumn, object oValue)
		{
			Add(cColumn + " = {0}", oValue);
		}

		public void GreaterThan(string cColumn, object oValue)
		{
			Add(cColumn + " > {0}", oValue);
		}

		public void LessThan(string cColumn, object oValue)
		{
			Add(cColumn + " < {0}", oValue);
		}

		/// <summary>
		/// The column holds the data somewhere within it; an empty column adds nothing.
		/// </summary>
		public void Expression(string cColumn, string cData)
		{
			if (cColumn != null && cColumn.Trim() != "")
			{
				Add(cColumn.Trim() + " LIKE '%' || {0} || '%'", cData);
			}
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_CHILDREN.Add(objCondition);
			return objCondition;
		}

		private void Add(string cFormat, object oValue)
		{
			_FORMATS.Add(cFormat);
			_VALUES.Add(oValue);
		}

		/// <summary>
		/// The where-clause with its values as parameters @p0..., added to oValues;
		/// with no oValues, written within it.
		/// </summary>
		internal string ToSql(List<object> oValues)
		{
			List<string> objParts = new List<string>();
			for (int i = 0; i < _FORMATS.Count; i++)
			{
				if (oValues == null)
				{
					objParts.Add(string.Format(_FORMATS[i], ZZQLite.Literal(Convert.ToString(_VALUES[i], CultureInfo.InvariantCulture))));
				}
				else
				{
					objParts.Add(string.Format(_FORMATS[i], "@p" + oValues.Count));
					oValues.Add(_VALUES[i]);
				}
			}
			List<string> objGroups = new List<string>();
			foreach (Condition objChild in _CHILDREN)
			{
				string cChild = objChild.ToSql(oValues);
				if (cChild != "")
				{
					objGroups.Add(cChild);
				}
			}
			if (objGroups.Count > 0)
			{
				objParts.Add("(" + string.Join(" OR ", objGroups) + ")");
			}
			return objParts.Count == 0 ? "" : "(" + string.Join(" AND ", objParts) + ")";
		}
	}

	/// <summary>
	/// What to read of one entity's table: condition, order and row count (Top 0 = all).
	/// </summary>
	public class CriteriaRetrieve
	{
		private Type _ENTITY_TYPE;
		private int _Top = 0;
		private Condition _CONDITION = new Condition();
		private List<string> _ORDERS = new List<string>();

		public CriteriaRetrieve(Type objEntityType)
		{
			_ENTITY_TYPE = objEntityType;
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		/// <summary>
		/// The criteria's where-clause.
		/// </summary>
		public Condition NewCondition()
		{
			return _CONDITION;
		}

		public void OrderBy(string cColumn, bool bAsc)
		{
			_ORDERS.Add(cColumn + (bAsc ? " ASC" : " DESC"));
		}

		internal Type EntityType
		{
			get { return _ENTITY_TYPE; }
		}

		internal string ToSql(List<object> oValues)
		{
			string cSql = "SELECT * FROM " + StreamContext.TableOf(_ENTITY_TYPE);
			string cWhere = _CONDITION.ToSql(oValues);
			if (cWhere != "")
			{
				cSql += " WHERE " + cWhere;
			}
			if (_ORDERS.Count > 0)
			{
				cSql += " ORDER BY " + string.Join(", ", _ORDERS);
			}
			if (_Top > 0)
			{
				cSql += " LIMIT " + _Top;
			}
			return cSql;
		}
	}

	/// <summary>
	/// One database session; when Writeable, the writes run in one transaction.
	/// </summary>
	public class StreamContext
	{
		private string _CONNECTION_STRING;
		private SqliteConnection _CONNECTION;
		private SqliteTransaction _TRANSACTION;
		private bool _Writeable = false;

		/// <summary>
		/// Opens the database that the configuration names cDbName.
		/// </summary>
		public StreamContext(string cDbName)
		{
			ConnectionStringSettings objSetting = ConfigurationManager.ConnectionStrings[cDbName];
			if (objSetting == null)
			{
				throw new ConfigurationErrorsException("No connection string named '" + cDbName + "'");
			}
			_CONNECTION_STRING = objSetting.ConnectionString;
		}

		public bool Writeable
		{
			get { return _Writeable; }
			set
			{
				_Writeable = value;
				if (_Writeable && _CONNECTION == null)
				{
					_CONNECTION = new SqliteConnection(_CONNECTION_STRING);
					_CONNECTION.Open();
					_TRANSACTION = _CONNECTION.BeginTransaction();
				}
			}
		}

		public void Commit()
		{
			if (_TRANSACTION != null)
			{
				_TRANSACTION.Commit();
				_TRANSACTION = _CONNECTION.BeginTransaction();
			}
		}

		public void RollBack()
		{
			if (_TRANSACTION != null)
			{
				_TRANSACTION.Rollback();
				_TRANSACTION = _CONNECTION.BeginTransaction();
			}
		}

		/// <summary>
		/// Ends the session; work not committed is rolled back.
		/// </summary>
		public void Close()
		{
			if (_CONNECTION != null)
			{
				if (_TRANSACTION != null)
				{
					_TRANSACTION.Rollback();
				}
				_CONNECTION.Close();
				_CONNECTION = null;
				_TRANSACTION = null;
			}
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			List<object> oValues = new List<object>();
			string cSql = objCriteria.ToSql(oValues);
			string[] oNames;
			List<EntityObject> objEntitys = new List<EntityObject>();
			foreach (object[] oRow in Query(cSql, oValues.ToArray(), out oNames))
			{
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
				Fill(objEntity, oNames, oRow);
				objEntitys.Add(objEntity);
			}
			return objEntitys;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			List<T> objEntitys = new List<T>();
			foreach (EntityObject objEntity in RetrieveEntitys(objCriteria))
			{
				objEntitys.Add((T)objEntity);
			}
			return objEntitys;
		}

		/// <summary>
		/// The first entity that the criteria find, null when none.
		/// </summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> objEntitys = RetrieveEntitys(objCriteria);
			return objEntitys.Count == 0 ? null : objEntitys[0];
		}

		/// <summary>
		/// Loads the entity by its primary key; Verified when found.
		/// </summary>
		public void RetrieveEntity(EntityObject objEntity)
		{
			List<object> oValues = new List<object>();
			string cSql = "SELECT * FROM " + TableOf(objEntity.GetType()) + " WHERE " + KeyWhere(objEntity, oValues);
			string[] oNames;
			List<object[]> oRows = Query(cSql, oValues.ToArray(), out oNames);
			objEntity.Verified = oRows.Count > 0;
			if (objEntity.Verified)
			{
				Fill(objEntity, oNames, oRows[0]);
			}
		}

		/// <summary>
		/// Updates a Verified entity by its key, else inserts it.
		/// </summary>
		public void SaveChanges(EntityObject objEntity)
		{
			List<string> oColumns = new List<string>();
			List<object> oValues = new List<object>();
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in Mappings(objEntity.GetType()))
			{
				oColumns.Add(objMapping.Value.ColumnName);
				oValues.Add(objMapping.Key.GetValue(objEntity, null));
			}
			string cSql;
			if (objEntity.Verified)
			{
				List<string> oSets = new List<string>();
				for (int i = 0; i < oColumns.Count; i++)
				{
					oSets.Add(oColumns[i] + " = @p" + i);
				}
				cSql = "UPDATE " + TableOf(objEntity.GetType()) + " SET " + string.Join(", ", oSets) + " WHERE "
					+ KeyWhere(objEntity, oValues);
			}
			else
			{
				List<string> oParameters = new List<string>();
				for (int i = 0; i < oColumns.Count; i++)
				{
					oParameters.Add("@p" + i);
				}
				cSql = "INSERT INTO " + TableOf(objEntity.GetType()) + " (" + string.Join(", ", oColumns) + ") VALUES ("
					+ string.Join(", ", oParameters) + ")";
			}
			Execute(cSql, oValues.ToArray());
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			List<object> oValues = new List<object>();
			Execute("DELETE FROM " + TableOf(objEntity.GetType()) + " WHERE " + KeyWhere(objEntity, oValues), oValues.ToArray());
			objEntity.Verified = false;
		}

		/// <summary>
		/// The columns of the table's primary key, from the database's own table definition.
		/// </summary>
		internal List<string> PrimaryKeys(string cTable)
		{
			List<string> oKeys = new List<string>();
			foreach (VContexts objColumn in Records("PRAGMA table_info(" + cTable + ")"))
			{
				if (objColumn.getInteger("pk") > 0)
				{
					oKeys.Add(objColumn.getValue("name"));
				}
			}
			return oKeys;
		}

		/// <summary>
		/// Runs a query; each row as text by column name.
		/// </summary>
		internal List<VContexts> Records(string cSql, params object[] oValues)
		{
			string[] oNames;
			List<VContexts> objRecords = new List<VContexts>();
			foreach (object[] oRow in Query(cSql, oValues, out oNames))
			{
				VContexts objRecord = new VContexts();
				for (int i = 0; i < oNames.Length; i++)
				{
					objRecord[oNames[i]] = Convert.ToString(oRow[i], CultureInfo.InvariantCulture);
				}
				objRecords.Add(objRecord);
			}
			return objRecords;
		}

		internal List<object[]> Query(string cSql, object[] oValues, out string[] oNames)
		{
			List<object[]> oRows = new List<object[]>();
			SqliteConnection objConnection = Connection();
			try
			{
				using (SqliteCommand objCommand = Command(objConnection, cSql, oValues))
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					oNames = new string[objReader.FieldCount];
					for (int i = 0; i < oNames.Length; i++)
					{
						oNames[i] = objReader.GetName(i);
					}
					while (objReader.Read())
					{
						object[] oRow = new object[oNames.Length];
						for (int i = 0; i < oNames.Length; i++)
						{
							oRow[i] = objReader.IsDBNull(i) ? null : objReader.GetValue(i);
						}
						oRows.Add(oRow);
					}
				}
			}
			finally
			{
				Release(objConnection);
			}
			return oRows;
		}

		internal int Execute(string cSql, params object[] oValues)
		{
			SqliteConnection objConnection = Connection();
			try
			{
				using (SqliteCommand objCommand = Command(objConnection, cSql, oValues))
				{
					return objCommand.ExecuteNonQuery();
				}
			}
			finally
			{
				Release(objConnection);
			}
		}

		internal static string TableOf(Type objType)
		{
			return Mappings(objType)[0].Value.TableName;
		}

		private SqliteConnection Connection()
		{
			if (_CONNECTION != null)
			{
				return _CONNECTION;
			}
			SqliteConnection objConnection = new SqliteConnection(_CONNECTION_STRING);
			objConnection.Open();
			return objConnection;
		}

		private void Release(SqliteConnection objConnection)
		{
			if (objConnection != _CONNECTION)
			{
				objConnection.Close();
			}
		}

		private SqliteCommand Command(SqliteConnection objConnection, string cSql, object[] oValues)
		{
			SqliteCommand objCommand = new SqliteCommand(cSql, objConnection, objConnection == _CONNECTION ? _TRANSACTION : null);
			for (int i = 0; i < oValues.Length; i++)
			{
				object o = oValues[i];
				if (o is DateTime)
				{
					o = (DateTime)o == DateTime.MinValue
						? null : ((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				}
				objCommand.Parameters.Add(new SqliteParameter("@p" + i, o ?? DBNull.Value));
			}
			return objCommand;
		}

		private string KeyWhere(EntityObject objEntity, List<object> oValues)
		{
			List<string> oTerms = new List<string>();
			foreach (string cKey in PrimaryKeys(TableOf(objEntity.GetType())))
			{
				foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in Mappings(objEntity.GetType()))
				{
					if (string.Equals(objMapping.Value.ColumnName, cKey, StringComparison.OrdinalIgnoreCase))
					{
						oTerms.Add(cKey + " = @p" + oValues.Count);
						oValues.Add(objMapping.Key.GetValue(objEntity, null));
					}
				}
			}
			return string.Join(" AND ", oTerms);
		}

		private static void Fill(EntityObject objEntity, string[] oNames, object[] oRow)
		{
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in Mappings(objEntity.GetType()))
			{
				int i = Array.FindIndex(oNames, c => string.Equals(c, objMapping.Value.ColumnName, StringComparison.OrdinalIgnoreCase));
				if (i >= 0 && oRow[i] != null)
				{
					objMapping.Key.SetValue(objEntity, Convert.ChangeType(oRow[i], objMapping.Key.PropertyType,
						CultureInfo.InvariantCulture), null);
				}
			}
			objEntity.Verified = true;
		}

		private static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type objType)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings
				= new List<KeyValuePair<PropertyInfo, AttributeMapping>>();
			foreach (PropertyInfo objProperty in objType.GetProperties())
			{
				AttributeMapping objMapping = (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
				if (objMapping != null)
				{
					objMappings.Add(new KeyValuePair<PropertyInfo, AttributeMapping>(objProperty, objMapping));
				}
			}
			return objMappings;
		}
	}

	/// <summary>
	/// Reads the rows of a query text, at most Top of them.
	/// </summary>
	public class QueryRows
	{
		private StreamContext _TRANS;
		private string _CommandText = "";
		private int _Top = 0;
		private List<object[]> _ROWS = new List<object[]>();
		private int _INDEX = 0;

		public QueryRows(StreamContext objTrans)
		{
			_TRANS = objTrans;
		}

		public string CommandText
		{
			get { return _CommandText; }
			set { _CommandText = value; }
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		public void Open()
		{
			string[] oNames;
			_ROWS = _TRANS.Query(_CommandText, new object[0], out oNames);
			if (_Top > 0 && _ROWS.Count > _Top)
			{
				_ROWS.RemoveRange(_Top, _ROWS.Count - _Top);
			}
			_INDEX = 0;
		}

		public bool EOF
		{
			get { return _INDEX >= _ROWS.Count; }
		}

		public object this[int nColumn]
		{
			get { return _ROWS[_INDEX][nColumn]; }
		}

		public void MoveNext()
		{
			_INDEX++;
		}

		public void Close()
		{
			_ROWS = new List<object[]>();
		}
	}

	/// <summary>
	/// Grid data: the declared columns and the rows, each row with its PK_DATA.
	/// </summary>
	public class Wxf
	{
		private List<AttributeMapping> _COLUMNS = new List<AttributeMapping>();
		private List<Dictionary<string, object>> _ROWS = new List<Dictionary<string, object>>();
		private Dictionary<string, object> _ROW;
		private string _PK_DATA = "";

		public void XDeclareStart()
		{
			_COLUMNS = new List<AttributeMapping>();
			_ROWS = new List<Dictionary<string, object>>();
		}

		public void XDeclare(AttributeMapping objMapping)
		{
			_COLUMNS.Add(objMapping);
		}

		public void XDeclareFinal()
		{
			_ROW = null;
		}

		public void AddNew()
		{
			_ROW = new Dictionary<string, object>();
			_PK_DATA = "";
		}

		public object this[string cName]
		{
			set { _ROW[cName] = value; }
		}

		public string PK_DATA
		{
			get { return _PK_DATA; }
			set { _PK_DATA = value; }
		}

		public void Update()
		{
			_ROW["PK_DATA"] = _PK_DATA;
			_ROWS.Add(_ROW);
		}

		public List<AttributeMapping> Columns
		{
			get { return _COLUMNS; }
		}

		public List<Dictionary<string, object>> Rows
		{
			get { return _ROWS; }
		}
	}
}
