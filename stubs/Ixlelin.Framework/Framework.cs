// Replacement of the maker's Ixlelin.Framework, written from its callers: the configuration tables
// (captions, settings, rights, defaults, numbering, stored queries, custom fields, buttons) read
// from the panel's own database. XLiveManagement is a plain stand-in for the sign-in service.
using System;
using System.Collections.Generic;
using System.Globalization;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Name to value; a name never set reads as "".
	/// </summary>
	public class VContexts
	{
		private Dictionary<string, string> _VALUES = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string this[string cName]
		{
			get { return getValue(cName); }
			set { _VALUES[cName] = value; }
		}

		public int Count
		{
			get { return _VALUES.Count; }
		}

		internal ICollection<string> Names
		{
			get { return _VALUES.Keys; }
		}

		public string getValue(string cName)
		{
			string cValue;
			return _VALUES.TryGetValue(cName, out cValue) && cValue != null ? cValue : "";
		}

		public int getInteger(string cName)
		{
			return (int)XConvert.Parse(getValue(cName));
		}

		public bool getBoolean(string cName)
		{
			string cValue = getValue(cName).ToUpperInvariant();
			return cValue == "YES" || cValue == "Y" || cValue == "TRUE" || cValue == "1";
		}
	}

	/// <summary>
	/// Converts between the values of the entities and the text of the page.
	/// </summary>
	public class XConvert
	{
		private string _ZZLiveBlock = "";
		private StreamContext _Trans;

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string ToString(string cValue)
		{
			return cValue ?? "";
		}

		public string ToString(int nValue)
		{
			return nValue.ToString(CultureInfo.InvariantCulture);
		}

		public string ToString(decimal nValue)
		{
			return nValue.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The date, with its time when it has one; MinValue shows as "".
		/// </summary>
		public string ToString(DateTime dValue)
		{
			if (dValue == DateTime.MinValue)
			{
				return "";
			}
			return dValue.ToString(dValue.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss",
				CultureInfo.InvariantCulture);
		}

		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public int ToInt(string cValue)
		{
			return (int)Parse(cValue);
		}

		public decimal ToDecimal(string cValue)
		{
			return Parse(cValue);
		}

		public DateTime ToDateTime(string cValue)
		{
			DateTime dValue;
			return DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue)
				? dValue : DateTime.MinValue;
		}

		internal static decimal Parse(string cValue)
		{
			decimal nValue;
			return decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
		}
	}

	/// <summary>
	/// The captions of the labels and messages (table ZZCAPTION); a label with no caption shows as itself.
	/// </summary>
	public class ZZCaptions
	{
		private string _DbName = "";
		private Dictionary<string, string> _CAPTIONS = new Dictionary<string, string>();

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public void LoadCaption()
		{
			_CAPTIONS.Clear();
			foreach (VContexts objRow in new StreamContext(_DbName).Records("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_CAPTIONS[objRow.getValue("UID_CODE") + "|" + objRow.getValue("LABEL_ID")] = objRow.getValue("CAPTION");
			}
		}

		public string Caption(string cUID_CODE, string cLabel)
		{
			string cCaption;
			return _CAPTIONS.TryGetValue(cUID_CODE + "|" + cLabel, out cCaption) ? cCaption : cLabel;
		}

		public string Caption(string cLabel)
		{
			return Caption("", cLabel);
		}
	}

	/// <summary>
	/// System settings (table ZZSETTING): the user's own value, else the one for all users.
	/// </summary>
	public class ZZSetting
	{
		private string _ZZLOGON_ID = "";
		private StreamContext _Trans;

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public bool getBoolean(string cName, string cDefault)
		{
			VContexts objValue = new VContexts();
			objValue["SETTING_VALUE"] = cDefault;
			foreach (VContexts objRow in _Trans.Records("SELECT SETTING_VALUE FROM ZZSETTING"
				+ " WHERE SETTING_NAME = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC LIMIT 1", cName, _ZZLOGON_ID))
			{
				objValue = objRow;
			}
			return objValue.getBoolean("SETTING_VALUE");
		}
	}

	/// <summary>
	/// The user's rights on a panel (table ZZRIGHT).
	/// </summary>
	public class ZZDocsPermission
	{
		private string _ZZLiveBlock = "";
		private StreamContext _Trans;

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
		{
			return _Trans.Records("SELECT 1 FROM ZZRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
				cUID_CODE, cLOGON_ID, cRight).Count > 0;
		}
	}

	/// <summary>
	/// The user's security codes (table ZZUSER) and data rules on a table (table ZZDATARULE).
	/// </summary>
	public class ZZDataPermission
	{
		private string _ZZLiveBlock = "";
		private StreamContext _Trans;
		private string _TABLE_NAME = "";
		private string _ZZLOGON_ID = "";
		private VContexts _ACCESS_AUTH = new VContexts();

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string TABLE_NAME
		{
			get { return _TABLE_NAME; }
			set { _TABLE_NAME = value; }
		}

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}

		public VContexts ACCESS_AUTH
		{
			get { return _ACCESS_AUTH; }
			set { _ACCESS_AUTH = value; }
		}

		public void DataAccessRight()
		{
			_ACCESS_AUTH = new VContexts();
			foreach (VContexts objRow in _Trans.Records("SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3,"
				+ " SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT FROM ZZUSER WHERE LOGON_ID = @p0", _ZZLOGON_ID))
			{
				_ACCESS_AUTH = objRow;
			}
		}

		public void AccessCondition(Condition objCondition)
		{
			AddRules(objCondition, "ACCESS");
		}

		public void UpdateCondition(Condition objCondition)
		{
			AddRules(objCondition, "UPDATE");
		}

		public void DeleteCondition(Condition objCondition)
		{
			AddRules(objCondition, "DELETE");
		}

		private void AddRules(Condition objCondition, string cRight)
		{
			foreach (VContexts objRule in _Trans.Records("SELECT COLUMN_NAME, COLUMN_VALUE FROM ZZDATARULE"
				+ " WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1 AND RIGHT_CODE = @p2", _ZZLOGON_ID, _TABLE_NAME, cRight))
			{
				objCondition.Equals(objRule.getValue("COLUMN_NAME"), objRule.getValue("COLUMN_VALUE"));
			}
		}
	}

	/// <summary>
	/// The panel's configured defaults (table ZZDEFAULT), used when the current value is empty.
	/// </summary>
	public class ZZDefault
	{
		private string _UID_CODE = "";
		private string _ZZLiveBlock = "";
		private StreamContext _Trans;
		private string _ZZLOGON_ID = "";
		private XConvert _Convert = new XConvert();

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}

		public string getDefault(string cColumn, string cCurrent)
		{
			return string.IsNullOrEmpty(cCurrent) ? Configured(cColumn) : cCurrent;
		}

		public int getDefault(string cColumn, int nCurrent)
		{
			return nCurrent == 0 ? _Convert.ToInt(Configured(cColumn)) : nCurrent;
		}

		public decimal getDefault(string cColumn, decimal nCurrent)
		{
			return nCurrent == 0 ? _Convert.ToDecimal(Configured(cColumn)) : nCurrent;
		}

		public DateTime getDefault(string cColumn, DateTime dCurrent)
		{
			return dCurrent == DateTime.MinValue ? _Convert.ToDateTime(Configured(cColumn)) : dCurrent;
		}

		private string Configured(string cColumn)
		{
			string cValue = "";
			foreach (VContexts objRow in _Trans.Records("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0"
				+ " AND COLUMN_NAME = @p1", _UID_CODE, cColumn))
			{
				cValue = objRow.getValue("DEFAULT_VALUE");
			}
			return cValue;
		}
	}

	/// <summary>
	/// Numbers the lines of a table under the link column's value: the next SERIAL_NO and DT_NO,
	/// the link value followed by that serial in four digits.
	/// </summary>
	public class ZZHDKeyLib
	{
		private StreamContext _Trans;
		private string _LNK_COLUMN_NAME = "";
		private string _LNK_VALUE = "";
		private string _LNK_COLUMN_VALUE = "";
		private string _PREFIX_CODE = "";
		private int _LAST_NO = 0;
		private string _DT_NO = "";

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public void LNK_COLUMN(string cColumn, string cValue)
		{
			_LNK_COLUMN_NAME = cColumn;
			_LNK_VALUE = cValue;
		}

		public string LNK_COLUMN_VALUE
		{
			get { return _LNK_COLUMN_VALUE; }
			set { _LNK_COLUMN_VALUE = value; }
		}

		public string PREFIX_CODE
		{
			get { return _PREFIX_CODE; }
			set { _PREFIX_CODE = value; }
		}

		public int LAST_NO
		{
			get { return _LAST_NO; }
		}

		public string DT_NO
		{
			get { return _DT_NO; }
		}

		public void getSerial(string cTable)
		{
			VContexts objRow = _Trans.Records("SELECT MAX(SERIAL_NO) AS LAST_NO FROM " + cTable + " WHERE "
				+ _LNK_COLUMN_NAME + " = @p0", _LNK_VALUE)[0];
			_LAST_NO = objRow.getInteger("LAST_NO") + 1;
			_DT_NO = _LNK_COLUMN_VALUE + _LAST_NO.ToString("0000", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Loads a stored query definition (tables ZZUSQLM, ZZUSQLD) into a ZZQLite, limited to the
	/// rows that the live block's user may access: none without the ACCESS right, else by the
	/// user's ACCESS data rules on the query's tables.
	/// </summary>
	public class ZZSQLStatement
	{
		private StreamContext _Trans;
		private string _UID_CODE = "";
		private string _ZZLiveBlock = "";
		private int _Restrict = 0;
		private ZZQLite _oZZQLite = new ZZQLite();

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public int Restrict
		{
			get { return _Restrict; }
			set { _Restrict = value; }
		}

		public ZZQLite oZZQLite
		{
			get { return _oZZQLite; }
		}

		public void Process(string cUSQL_CODE)
		{
			_oZZQLite = new ZZQLite();
			_oZZQLite.Restrict = _Restrict;
			foreach (VContexts objRow in _Trans.Records("SELECT FROM_CLAUSE, ORDER_CLAUSE FROM ZZUSQLM"
				+ " WHERE USQL_CODE = @p0", cUSQL_CODE))
			{
				_oZZQLite.FromClause = objRow.getValue("FROM_CLAUSE");
				_oZZQLite.OrderClause = objRow.getValue("ORDER_CLAUSE");
			}
			foreach (VContexts objRow in _Trans.Records("SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQLD"
				+ " WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cUSQL_CODE))
			{
				AttributeMapping objMapping = new AttributeMapping();
				objMapping.TableName = objRow.getValue("TABLE_NAME");
				objMapping.ColumnName = objRow.getValue("COLUMN_NAME");
				objMapping.Name = objMapping.ColumnName;
				_oZZQLite.AttributeMappings.Add(objMapping);
			}

			string cLOGON_ID = XLiveManagement.getInstance()[_ZZLiveBlock].getValue("LOGON_ID");
			ZZDocsPermission objDocsPermission = new ZZDocsPermission();
			objDocsPermission.Trans = _Trans;
			if (!objDocsPermission.AccessRight(_UID_CODE, cLOGON_ID, "ACCESS"))
			{
				_oZZQLite.AddWhere("1 = 0");
				return;
			}
			ZZDataPermission objDataPermission = new ZZDataPermission();
			objDataPermission.Trans = _Trans;
			objDataPermission.ZZLOGON_ID = cLOGON_ID;
			List<string> oTables = new List<string>();
			foreach (AttributeMapping objMapping in _oZZQLite.AttributeMappings)
			{
				if (!oTables.Contains(objMapping.TableName))
				{
					oTables.Add(objMapping.TableName);
					Condition objCondition = new Condition();
					objDataPermission.TABLE_NAME = objMapping.TableName;
					objDataPermission.AccessCondition(objCondition);
					string cWhere = objCondition.ToSql(null);
					if (cWhere != "")
					{
						_oZZQLite.AddWhere(cWhere);
					}
				}
			}
		}
	}

	/// <summary>
	/// A stored query's text: its columns, where-clauses, order and row limit.
	/// </summary>
	public class ZZQLite
	{
		private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
		private List<string> _WHERES = new List<string>();
		private string _FromClause = "";
		private string _OrderClause = "";
		private int _Restrict = 0;
		private string _SQLStatement = "";

		public List<AttributeMapping> AttributeMappings
		{
			get { return _AttributeMappings; }
		}

		public string SQLStatement
		{
			get { return _SQLStatement; }
		}

		internal string FromClause
		{
			get { return _FromClause; }
			set { _FromClause = value; }
		}

		internal string OrderClause
		{
			get { return _OrderClause; }
			set { _OrderClause = value; }
		}

		internal int Restrict
		{
			get { return _Restrict; }
			set { _Restrict = value; }
		}

		/// <summary>
		/// The value within the column; kind ZZLOOKUP_ANY_COLUMN: within any of the ';'-separated columns.
		/// Empty columns or value add nothing.
		/// </summary>
		public void AddXWhereClause(string cKind, string cColumns, string cValue)
		{
			if (string.IsNullOrEmpty(cColumns) || string.IsNullOrEmpty(cValue))
			{
				return;
			}
			List<string> oTerms = new List<string>();
			foreach (string cColumn in cColumns.Split(';'))
			{
				if (cColumn.Trim() != "" && (cKind == "ZZLOOKUP_ANY_COLUMN" || oTerms.Count == 0))
				{
					oTerms.Add(cColumn.Trim() + " LIKE " + Literal("%" + cValue + "%"));
				}
			}
			AddWhere("(" + string.Join(" OR ", oTerms) + ")");
		}

		internal void AddWhere(string cWhere)
		{
			_WHERES.Add(cWhere);
		}

		internal static string Literal(string cValue)
		{
			return "'" + cValue.Replace("'", "''") + "'";
		}

		public void Make()
		{
			List<string> oColumns = new List<string>();
			foreach (AttributeMapping objMapping in _AttributeMappings)
			{
				oColumns.Add(objMapping.TableName + "." + objMapping.ColumnName);
			}
			_SQLStatement = "SELECT " + string.Join(", ", oColumns) + " FROM " + _FromClause;
			if (_WHERES.Count > 0)
			{
				_SQLStatement += " WHERE " + string.Join(" AND ", _WHERES);
			}
			if (_OrderClause != "")
			{
				_SQLStatement += " ORDER BY " + _OrderClause;
			}
			if (_Restrict > 0)
			{
				_SQLStatement += " LIMIT " + _Restrict;
			}
		}
	}

	/// <summary>
	/// A column's definition: PK_COLUMN_BIT when it is part of its table's primary key.
	/// </summary>
	public class ZZCOLUMN
	{
		private StreamContext _Trans;
		private bool _PK_COLUMN_BIT = false;

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public bool PK_COLUMN_BIT
		{
			get { return _PK_COLUMN_BIT; }
		}

		public void getDefault(string cTable, string cColumn)
		{
			_PK_COLUMN_BIT = _Trans.PrimaryKeys(cTable).Exists(c => string.Equals(c, cColumn, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// Stand-in for the sign-in service: a live block (session token) gives LOGON_ID and LOGON_LANG
	/// (table ZZLIVEBLOCK); an unknown live block gives no user.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _INSTANCE = new XLiveManagement();
		private string _DbName = "";

		public static XLiveManagement getInstance()
		{
			return _INSTANCE;
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public VContexts this[string cLiveBlock]
		{
			get
			{
				foreach (VContexts objRow in new StreamContext(_DbName).Records("SELECT LOGON_ID, LOGON_LANG"
					+ " FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock))
				{
					return objRow;
				}
				return new VContexts();
			}
		}
	}

	/// <summary>
	/// The panel's custom fields (table ZZCDF).
	/// </summary>
	public class ZZCDF
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private List<VContexts> _ZZCDFS = new List<VContexts>();

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public List<VContexts> ZZCDFS
		{
			get { return _ZZCDFS; }
		}

		public void Process()
		{
			_ZZCDFS = _Trans.Records("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
		}
	}

	/// <summary>
	/// The buttons of the ';'-separated sets BTNS_CODE (table ZZBTNS) for the data's status.
	/// </summary>
	public class ZZBTNS
	{
		private string _BTNS_CODE = "";
		private string _UID_CODE = "";
		private string _BTN_CLASS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private StreamContext _Trans;
		private string _DATA_STATUS_CODE = "";
		private WebBTNS _BTNS = new WebBTNS();

		public string BTNS_CODE
		{
			get { return _BTNS_CODE; }
			set { _BTNS_CODE = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string BTN_CLASS_CODE
		{
			get { return _BTN_CLASS_CODE; }
			set { _BTN_CLASS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}

		public WebBTNS BTNS
		{
			get { return _BTNS; }
		}

		public void Process()
		{
			_BTNS = new WebBTNS();
			foreach (string cSet in _BTNS_CODE.Split(';'))
			{
				if (cSet != "")
				{
					_BTNS.Buttons.AddRange(_Trans.Records("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0"
						+ " AND (@p1 = '' OR BTN_CLASS_CODE = @p1) AND (DATA_STATUS_CODE = '' OR DATA_STATUS_CODE = @p2)"
						+ " ORDER BY ORDINAL", cSet, _BTN_CLASS_CODE, _DATA_STATUS_CODE));
				}
			}
		}
	}
}
