// Replacement of the maker's Ixlelin.Framework.UI, written from its callers: the page of a panel,
// one HTML form that posts to itself with the page state, the toolbar, the lookup, the fields,
// the messages and the grid. The pop-up pickers (WebBrowser) are other programs and not shown.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The page state that each post brings back.
	/// </summary>
	public class XStatus
	{
		/// <summary>
		/// Fields take what the request posts, form values first and then the query string, and
		/// render as editable inputs only when the current view status is in their comma-separated
		/// STATUS_CODE; otherwise they render read-only. Window collects the forms, lookup, grids,
		/// toolbar buttons and PANEL.KEY values that callers add, fills them in OnInit, and Render
		/// writes the whole page: its ZZPost script, hidden inputs that carry the XStatus values
		/// back (ZZEvent entries blanked, IsPostBack set to 1), the toolbar, lookup, messages,
		/// forms and grids. WebCellsPanel.Process runs the stored query, gives each row a PK_DATA
		/// of Base64 column=value parts joined by "|", and, when PageSize is positive, keeps only
		/// the page of rows that holds Pointer_Value. With PageSize 10 and the pointer on row 23,
		/// rows 20 to 29 remain. Render shows whatever rows Process last loaded.
		/// </summary>
		private static readonly string[] STATE_NAMES = { "ZZLiveBlock", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus",
			"ZZEventStage", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "LOGON_LANG", "IsPostBack" };
		private VContexts _VALUES = new VContexts();

		public void OnInit(HttpContext objHttpContext)
		{
			foreach (string cName in STATE_NAMES)
			{
				_VALUES[cName] = Window.Posted(objHttpContext, cName) ?? "";
			}
		}

		public string this[string cName]
		{
			get { return _VALUES.getValue(cName); }
			set { _VALUES[cName] = value; }
		}

		internal VContexts Values
		{
			get { return _VALUES; }
		}
	}

	/// <summary>
	/// Values shared between the panels of one window, kept in the page as PANEL.KEY.
	/// </summary>
	public class WebPanels
	{
		private VContexts _VALUES = new VContexts();

		public string this[string cPanel, string cKey]
		{
			get { return _VALUES.getValue(cPanel + "." + cKey); }
			set { _VALUES[cPanel + "." + cKey] = value; }
		}

		public void setValue(string cPanel, string cKey, VContexts objValues)
		{
			List<string> oPairs = new List<string>();
			foreach (string cName in objValues.Names)
			{
				oPairs.Add(HttpUtility.UrlEncode(cName) + "=" + HttpUtility.UrlEncode(objValues.getValue(cName)));
			}
			this[cPanel, cKey] = string.Join("&", oPairs);
		}

		public VContexts getVContexts(string cPanel, string cKey)
		{
			VContexts objValues = new VContexts();
			NameValueCollection objPairs = HttpUtility.ParseQueryString(this[cPanel, cKey]);
			foreach (string cName in objPairs.AllKeys)
			{
				if (cName != null)
				{
					objValues[cName] = objPairs[cName];
				}
			}
			return objValues;
		}

		internal VContexts Values
		{
			get { return _VALUES; }
		}
	}

	/// <summary>
	/// The tab of a window: creates the panels it shares.
	/// </summary>
	public class dbTab
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private WebPanels _Panels = new WebPanels();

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

		public WebPanels Panels
		{
			get { return _Panels; }
		}

		public void Create()
		{
			_Panels = new WebPanels();
		}
	}

	/// <summary>
	/// A field of the form; editable in the view statuses that STATUS_CODE lists, read-only otherwise.
	/// </summary>
	public class AComponent
	{
		private string _Name = "";
		private string _Text = "";
		private string _Caption = "";
		private int _Length = 0;
		private int _Height = 0;
		private int _Decimal_Point = 0;
		private string _STATUS_CODE = "";
		private bool _Compulsory = false;
		private int _COLSPAN = 1;
		private int _ROWSPAN = 1;
		private int _Index = 0;
		private bool _NEW_LINE = false;
		private bool _NEW_CELL = false;
		private bool _LINE_REVEAL = false;
		private string _OnBlurEvents = "";

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}

		public int Length
		{
			get { return _Length; }
			set { _Length = value; }
		}

		public int Height
		{
			get { return _Height; }
			set { _Height = value; }
		}

		public int Decimal_Point
		{
			get { return _Decimal_Point; }
			set { _Decimal_Point = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public bool Compulsory
		{
			get { return _Compulsory; }
			set { _Compulsory = value; }
		}

		public int COLSPAN
		{
			get { return _COLSPAN; }
			set { _COLSPAN = value; }
		}

		public int ROWSPAN
		{
			get { return _ROWSPAN; }
			set { _ROWSPAN = value; }
		}

		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}

		public bool NEW_LINE
		{
			get { return _NEW_LINE; }
			set { _NEW_LINE = value; }
		}

		public bool NEW_CELL
		{
			get { return _NEW_CELL; }
			set { _NEW_CELL = value; }
		}

		public bool LINE_REVEAL
		{
			get { return _LINE_REVEAL; }
			set { _LINE_REVEAL = value; }
		}

		public string OnBlurEvents
		{
			get { return _OnBlurEvents; }
			set { _OnBlurEvents = value; }
		}

		internal bool Hidden
		{
			get { return _STATUS_CODE == "HIDDEN" || this is WebHideBox; }
		}

		internal bool Editable(string cVIEW_STATUS_CODE)
		{
			return _STATUS_CODE.Split(',').Contains(cVIEW_STATUS_CODE);
		}

		/// <summary>
		/// The field's input; data-addnew marks what the Add button clears.
		/// </summary>
		internal virtual string Input(string cVIEW_STATUS_CODE)
		{
			if (Hidden)
			{
				return "<input type=\"hidden\" name=\"" + Window.Encode(_Name) + "\" value=\"" + Window.Encode(_Text) + "\" />";
			}
			string cInput = "<input type=\"text\" name=\"" + Window.Encode(_Name) + "\" value=\"" + Window.Encode(_Text) + "\"";
			if (_Length > 0)
			{
				cInput += " size=\"" + Math.Min(_Length, 40) + "\"";
			}
			if (this is WebDateBox)
			{
				cInput += " title=\"" + Window.Encode(((WebDateBox)this).Title) + "\"";
			}
			return cInput + Attributes(cVIEW_STATUS_CODE) + " />";
		}

		internal string Attributes(string cVIEW_STATUS_CODE)
		{
			string cAttributes = _STATUS_CODE.Split(',').Contains("ADDNEW") ? " data-addnew=\"1\"" : "";
			if (!Editable(cVIEW_STATUS_CODE))
			{
				return cAttributes + " readonly=\"readonly\"";
			}
			return _OnBlurEvents == "" ? cAttributes : cAttributes + " onblur=\"" + Window.Encode(_OnBlurEvents) + "\"";
		}
	}

	public class WebTextBox : AComponent
	{
		private WebBrowser _Browser;
		private string _UGET_CODE = "";

		public WebBrowser Browser
		{
			get { return _Browser; }
			set { _Browser = value; }
		}

		public string UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}
	}

	public class WebDigitBox : AComponent
	{
	}

	public class WebFloatBox : AComponent
	{
	}

	public class WebDateBox : AComponent
	{
		private string _Title = "";

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
	}

	public class WebMemoBox : AComponent
	{
		internal override string Input(string cVIEW_STATUS_CODE)
		{
			return "<textarea name=\"" + Window.Encode(Name) + "\"" + Attributes(cVIEW_STATUS_CODE) + ">"
				+ HttpUtility.HtmlEncode(Text) + "</textarea>";
		}
	}

	/// <summary>
	/// Checked posts Y; when it cannot be edited, a click changes nothing.
	/// </summary>
	public class WebCheckBox : AComponent
	{
		internal override string Input(string cVIEW_STATUS_CODE)
		{
			string cInput = "<input type=\"checkbox\" name=\"" + Window.Encode(Name) + "\" value=\"Y\""
				+ (Text == "Y" ? " checked=\"checked\"" : "");
			return cInput + (Editable(cVIEW_STATUS_CODE) ? "" : " onclick=\"return false;\"") + " />";
		}
	}

	/// <summary>
	/// Text only, not posted.
	/// </summary>
	public class WebCaption : AComponent
	{
		internal override string Input(string cVIEW_STATUS_CODE)
		{
			return "<span id=\"" + Window.Encode(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span>";
		}
	}

	public class WebHideBox : AComponent
	{
	}

	/// <summary>
	/// The pop-up picker of a field (another program).
	/// </summary>
	public class WebBrowser
	{
		private string _UGET_CODE = "";
		private string _Data_Viewer = "";
		private string _ACTIVE_FIELD = "";

		public string UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}

		public string Data_Viewer
		{
			get { return _Data_Viewer; }
			set { _Data_Viewer = value; }
		}

		public string ACTIVE_FIELD
		{
			get { return _ACTIVE_FIELD; }
			set { _ACTIVE_FIELD = value; }
		}
	}

	/// <summary>
	/// The fields of a panel, the read-only audit fields and the field dependencies.
	/// </summary>
	public class XForm
	{
		private string _UID_CODE = "";
		private string _DbName = "";
		private List<AComponent> _FIELDS = new List<AComponent>();
		private List<AComponent> _AUTHS = new List<AComponent>();
		private List<VContexts> _DEPENDS = new List<VContexts>();

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public void AddObject(AComponent objField)
		{
			_FIELDS.Add(objField);
		}

		public void AuthObject(AComponent objField)
		{
			_AUTHS.Add(objField);
		}

		public void AddXDepend(List<VContexts> objDepends)
		{
			_DEPENDS.AddRange(objDepends);
		}

		internal List<AComponent> Fields
		{
			get { return _FIELDS; }
		}

		internal void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
		{
			List<AComponent> objFields = _FIELDS.OrderBy(o => o.Index).ToList();
			foreach (AComponent objField in objFields)
			{
				if (objField.Hidden)
				{
					objWriter.Write(objField.Input(cVIEW_STATUS_CODE));
				}
			}
			objWriter.Write("<table class=\"form\"><tr>");
			foreach (AComponent objField in objFields.Where(o => !o.Hidden).Concat(_AUTHS))
			{
				if (objField.NEW_LINE)
				{
					objWriter.Write("</tr><tr>");
				}
				objWriter.Write("<th>" + HttpUtility.HtmlEncode(objField.Caption) + (objField.Compulsory ? " *" : "") + "</th>");
				objWriter.Write("<td colspan=\"" + objField.COLSPAN + "\">" + objField.Input(cVIEW_STATUS_CODE) + "</td>");
			}
			objWriter.Write("</tr></table>");
		}
	}

	/// <summary>
	/// The panel's field dependencies (table ZZDEPEND).
	/// </summary>
	public class XDepend
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private List<VContexts> _Depends = new List<VContexts>();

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

		public List<VContexts> Depends
		{
			get { return _Depends; }
		}

		public void Process()
		{
			_Depends = _Trans.Records("SELECT * FROM ZZDEPEND WHERE UID_CODE = @p0", _UID_CODE);
		}
	}

	public class XOption
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;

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
	}

	/// <summary>
	/// The lookup's column chooser; HIDDEN keeps its value without showing it.
	/// </summary>
	public class WebOption
	{
		private string _Name = "";
		private string _Text = "";
		private string _STATUS_CODE = "";
		private string _VIEW_STATUS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private List<KeyValuePair<string, string>> _OPTIONS = new List<KeyValuePair<string, string>>();

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public string VIEW_STATUS_CODE
		{
			get { return _VIEW_STATUS_CODE; }
			set { _VIEW_STATUS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public void Add(string cValue, string cCaption)
		{
			_OPTIONS.Add(new KeyValuePair<string, string>(cValue, cCaption));
		}

		internal string Input()
		{
			string cValue = _Text == "" && _OPTIONS.Count > 0 ? _OPTIONS[0].Key : _Text;
			if (_STATUS_CODE == "HIDDEN")
			{
				return "<input type=\"hidden\" name=\"" + Window.Encode(_Name) + "\" value=\"" + Window.Encode(cValue) + "\" />";
			}
			string cInput = "<select name=\"" + Window.Encode(_Name) + "\">";
			foreach (KeyValuePair<string, string> objOption in _OPTIONS)
			{
				cInput += "<option value=\"" + Window.Encode(objOption.Key) + "\""
					+ (objOption.Key == cValue ? " selected=\"selected\"" : "") + ">"
					+ HttpUtility.HtmlEncode(objOption.Value) + "</option>";
			}
			return cInput + "</select>";
		}
	}

	/// <summary>
	/// The lookup's text box.
	/// </summary>
	public class WebLookup
	{
		private string _Text = "";
		private string _UGET_CODE = "";
		private StreamContext _Trans;
		private string _DbName = "";
		private WebOption _XWebOption = new WebOption();

		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		public string UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public WebOption XWebOption
		{
			get { return _XWebOption; }
			set { _XWebOption = value; }
		}
	}

	/// <summary>
	/// Toolbar buttons (rows of ZZBTNS).
	/// </summary>
	public class WebBTNS
	{
		private List<VContexts> _BUTTONS = new List<VContexts>();

		internal List<VContexts> Buttons
		{
			get { return _BUTTONS; }
		}
	}

	/// <summary>
	/// The toolbar: the buttons of the sets BTNS_CODE.
	/// </summary>
	public class dbToolbar
	{
		private string _BTNS_CODE = "";
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private string _DATA_STATUS_CODE = "";
		private WebBTNS _XWebBTNS = new WebBTNS();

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

		public WebBTNS XWebBTNS
		{
			get { return _XWebBTNS; }
		}

		public void Process()
		{
			ZZBTNS objBTNS = new ZZBTNS();
			objBTNS.BTNS_CODE = _BTNS_CODE;
			objBTNS.UID_CODE = _UID_CODE;
			objBTNS.Trans = _Trans;
			objBTNS.DATA_STATUS_CODE = _DATA_STATUS_CODE;
			objBTNS.Process();
			_XWebBTNS = objBTNS.BTNS;
		}
	}

	/// <summary>
	/// The grid of the stored query USQL_CODE, the page of PageSize rows that holds the row of
	/// Pointer_Value; a click on a row posts PICKUP with its PK_DATA.
	/// </summary>
	public class WebCellsPanel
	{
		private string _Name = "";
		private string _UID_CODE = "";
		private string _USQL_CODE = "";
		private string _STATUS_CODE = "";
		private bool _IsRender = true;
		private string _DbName = "";
		private int _PageSize = 0;
		private bool _WxfLook_Up = false;
		private StreamContext _Trans;
		private string _VIEW_STATUS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private string _ZZEventArgs = "";
		private string _Pointer_Value = "";
		private string _ZZLiveBlock = "";
		private VContexts _VIEW_STATUS = new VContexts();
		private string _ZZMUKI_EDITION = "";
		private List<string> _WHERES = new List<string>();
		private List<string[]> _XWHERES = new List<string[]>();
		private Wxf _WXF = new Wxf();

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string USQL_CODE
		{
			get { return _USQL_CODE; }
			set { _USQL_CODE = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public bool IsRender
		{
			get { return _IsRender; }
			set { _IsRender = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public int PageSize
		{
			get { return _PageSize; }
			set { _PageSize = value; }
		}

		public bool WxfLook_Up
		{
			get { return _WxfLook_Up; }
			set { _WxfLook_Up = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string VIEW_STATUS_CODE
		{
			get { return _VIEW_STATUS_CODE; }
			set { _VIEW_STATUS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public string ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}

		public string Pointer_Value
		{
			get { return _Pointer_Value; }
			set { _Pointer_Value = value; }
		}

		public VContexts VIEW_STATUS
		{
			get { return _VIEW_STATUS; }
			set { _VIEW_STATUS = value; }
		}

		public string ZZMUKI_EDITION
		{
			get { return _ZZMUKI_EDITION; }
			set { _ZZMUKI_EDITION = value; }
		}

		/// <summary>
		/// The live block of the request, whose user's rights limit the rows.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			_ZZLiveBlock = Window.Posted(objHttpContext, "ZZLiveBlock") ?? "";
		}

		/// <summary>
		/// Rows whose column equals the value; an empty value adds nothing.
		/// </summary>
		public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			if (!string.IsNullOrEmpty(cValue))
			{
				_WHERES.Add(cTable + "." + cColumn + " = " + ZZQLite.Literal(cValue));
			}
		}

		public void AddXWhereClause(string cKind, string cColumns, string cValue)
		{
			_XWHERES.Add(new string[] { cKind, cColumns, cValue });
		}

		public void Process()
		{
			ZZSQLStatement objStatement = new ZZSQLStatement();
			objStatement.Trans = _Trans;
			objStatement.UID_CODE = _UID_CODE;
			objStatement.ZZLiveBlock = _ZZLiveBlock;
			objStatement.Process(_USQL_CODE);
			ZZQLite objZZQLite = objStatement.oZZQLite;
			foreach (string cWhere in _WHERES)
			{
				objZZQLite.AddWhere(cWhere);
			}
			foreach (string[] oWhere in _XWHERES)
			{
				objZZQLite.AddXWhereClause(oWhere[0], oWhere[1], oWhere[2]);
			}
			objZZQLite.Make();

			List<bool> oKeys = new List<bool>();
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = _Trans;
			_WXF = new Wxf();
			_WXF.XDeclareStart();
			foreach (AttributeMapping objMapping in objZZQLite.AttributeMappings)
			{
				_WXF.XDeclare(objMapping);
				objZZCOLUMN.getDefault(objMapping.TableName, objMapping.ColumnName);
				oKeys.Add(objZZCOLUMN.PK_COLUMN_BIT);
			}
			_WXF.XDeclareFinal();

			QueryRows objQueryRows = new QueryRows(_Trans);
			objQueryRows.CommandText = objZZQLite.SQLStatement;
			objQueryRows.Open();
			while (!objQueryRows.EOF)
			{
				List<string> oPK = new List<string>();
				_WXF.AddNew();
				for (int i = 0; i < oKeys.Count; i++)
				{
					_WXF[_WXF.Columns[i].Name] = objQueryRows[i];
					if (oKeys[i])
					{
						oPK.Add(ZZGeneral.Base64Encoder(_WXF.Columns[i].ColumnName + "=" + objQueryRows[i]));
					}
				}
				_WXF.PK_DATA = string.Join("|", oPK);
				_WXF.Update();
				objQueryRows.MoveNext();
			}
			objQueryRows.Close();

			if (_PageSize > 0)
			{
				int nStart = 0;
				for (int i = 0; i < _WXF.Rows.Count; i++)
				{
					if ((string)_WXF.Rows[i]["PK_DATA"] == _Pointer_Value)
					{
						nStart = i - i % _PageSize;
					}
				}
				_WXF.Rows.RemoveRange(0, nStart);
				if (_WXF.Rows.Count > _PageSize)
				{
					_WXF.Rows.RemoveRange(_PageSize, _WXF.Rows.Count - _PageSize);
				}
			}
		}

		internal void Render(HtmlTextWriter objWriter, ZZCaptions objCaptions)
		{
			if (!_IsRender)
			{
				return;
			}
			objWriter.Write("<table class=\"grid\" id=\"" + Window.Encode(_Name) + "\"><tr>");
			foreach (AttributeMapping objMapping in _WXF.Columns)
			{
				objWriter.Write("<th>"
					+ HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + objMapping.ColumnName)) + "</th>");
			}
			objWriter.Write("</tr>");
			foreach (Dictionary<string, object> oRow in _WXF.Rows)
			{
				string cPK_DATA = (string)oRow["PK_DATA"];
				objWriter.Write("<tr onclick=\"ZZPost('PICKUP','VIEW','" + Window.Encode(cPK_DATA) + "')\""
					+ (cPK_DATA == _Pointer_Value ? " class=\"pointer\"" : "") + ">");
				foreach (AttributeMapping objMapping in _WXF.Columns)
				{
					objWriter.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(oRow[objMapping.Name],
						CultureInfo.InvariantCulture)) + "</td>");
				}
				objWriter.Write("</tr>");
			}
			objWriter.Write("</table>");
		}
	}

	/// <summary>
	/// The window of a panel: reads the request into its parts and renders the page.
	/// </summary>
	public class Window
	{
		private const string SCRIPT = "function ZZPost(a,s,o){var f=document.forms[0];"
			+ "if(a=='DEFAULT'&&s=='ADDNEW'&&f.ZZVIEW_STATUS_CODE.value!='ADDNEW'){for(var i=0;i<f.elements.length;i++)"
			+ "{if(f.elements[i].getAttribute('data-addnew'))f.elements[i].value='';}}"
			+ "f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}"
			+ "function RefreshData(u,m,n){var s=document.forms[0].ZZVIEW_STATUS_CODE.value;ZZPost('DEFAULT',s,n);}";
		private StreamContext _Trans;
		private string _ZZLiveBlock = "";
		private string _LOGON_LANG = "";
		private string _DbName = "";
		private string _VIEW_STATUS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private XStatus _WindowsStatus = new XStatus();
		private string _UID_CODE = "";
		private string _Template = "";
		private List<LogisticException> _Exceptions = new List<LogisticException>();
		private WebPanels _PANELS = new WebPanels();
		private WebLookup _LOOKUP;
		private List<XForm> _FORMS = new List<XForm>();
		private List<WebCellsPanel> _WXF_PANELS = new List<WebCellsPanel>();
		private WebBTNS _TOOLBAR = new WebBTNS();

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public string LOGON_LANG
		{
			get { return _LOGON_LANG; }
			set { _LOGON_LANG = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public string VIEW_STATUS_CODE
		{
			get { return _VIEW_STATUS_CODE; }
			set { _VIEW_STATUS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public XStatus WindowsStatus
		{
			get { return _WindowsStatus; }
			set { _WindowsStatus = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string Template
		{
			get { return _Template; }
			set { _Template = value; }
		}

		public List<LogisticException> Exceptions
		{
			get { return _Exceptions; }
			set { _Exceptions = value; }
		}

		public void AddPanels(WebPanels objPanels)
		{
			_PANELS = objPanels;
		}

		public void AddLookUp(WebLookup objLookup)
		{
			_LOOKUP = objLookup;
		}

		public void AddWebForm(XForm objForm)
		{
			_FORMS.Add(objForm);
		}

		public void AddWxfPanel(WebCellsPanel objPanel)
		{
			_WXF_PANELS.Add(objPanel);
		}

		public void AddToolBar(WebBTNS objButtons)
		{
			_TOOLBAR = objButtons;
		}

		/// <summary>
		/// Fills each field, the lookup, its chooser and the panels (PANEL.KEY) from the request.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			foreach (XForm objForm in _FORMS)
			{
				foreach (AComponent objField in objForm.Fields)
				{
					objField.Text = Posted(objHttpContext, objField.Name) ?? objField.Text;
				}
			}
			if (_LOOKUP != null)
			{
				_LOOKUP.Text = Posted(objHttpContext, "ZZLookup") ?? "";
				_LOOKUP.XWebOption.Text = Posted(objHttpContext, _LOOKUP.XWebOption.Name) ?? "";
			}
			HttpRequest objRequest = objHttpContext.Request;
			foreach (string cName in objRequest.QueryString.AllKeys.Concat(objRequest.Form.AllKeys))
			{
				if (cName != null && cName.IndexOf('.') > 0)
				{
					_PANELS.Values[cName] = Posted(objHttpContext, cName);
				}
			}
		}

		public void Render(HtmlTextWriter objWriter)
		{
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = _DbName;
			objCaptions.LoadCaption();
			string cStatus = _VIEW_STATUS_CODE == "" ? "VIEW" : _VIEW_STATUS_CODE;

			objWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>"
				+ Encode(objCaptions.Caption(_UID_CODE, "lbl_" + _UID_CODE)) + "</title>");
			objWriter.Write("<script>" + SCRIPT + "</script></head><body><form method=\"post\" action=\""
				+ Encode(_UID_CODE) + ".aspx\">");
			foreach (string cName in _WindowsStatus.Values.Names)
			{
				string cValue = cName.StartsWith("ZZEvent") ? "" : cName == "IsPostBack" ? "1" : _WindowsStatus[cName];
				objWriter.Write(Hidden(cName, cValue));
			}
			foreach (string cName in _PANELS.Values.Names)
			{
				objWriter.Write(Hidden(cName, _PANELS.Values[cName]));
			}

			objWriter.Write("<div class=\"toolbar\">");
			foreach (VContexts objButton in _TOOLBAR.Buttons)
			{
				if (objButton.getValue("VIEW_STATUS_CODE") == "" || objButton.getValue("VIEW_STATUS_CODE").Split(',').Contains(cStatus))
				{
					objWriter.Write("<button type=\"button\" name=\"btn_" + Encode(objButton.getValue("BTN_CODE"))
						+ "\" onclick=\"ZZPost('" + Encode(objButton.getValue("EVENT_ARGS")) + "','"
						+ Encode(objButton.getValue("EVENT_STATUS")) + "','')\">"
						+ HttpUtility.HtmlEncode(objCaptions.Caption(objButton.getValue("LABEL_ID"))) + "</button>");
				}
			}
			objWriter.Write("</div>");

			if (_LOOKUP != null)
			{
				objWriter.Write("<div class=\"lookup\">" + _LOOKUP.XWebOption.Input()
					+ "<input type=\"text\" name=\"ZZLookup\" value=\"" + Encode(_LOOKUP.Text) + "\" />");
				objWriter.Write("<button type=\"button\" name=\"btn_LOOKUP\" onclick=\"ZZPost('LOOKUP','VIEW','')\">"
					+ HttpUtility.HtmlEncode(objCaptions.Caption("lbl_Lookup")) + "</button></div>");
			}

			objWriter.Write("<ul class=\"messages\">");
			foreach (LogisticException objException in _Exceptions)
			{
				string cField = objException.Name;
				foreach (XForm objForm in _FORMS)
				{
					foreach (AComponent objField in objForm.Fields)
					{
						if (objField.Name.EndsWith("_" + objException.Name))
						{
							cField = objField.Caption;
						}
					}
				}
				objWriter.Write("<li data-code=\"" + Encode(objException.Logistic) + "\">"
					+ HttpUtility.HtmlEncode(cField + ": " + objCaptions.Caption(objException.Logistic) + " " + objException.Refx)
					+ "</li>");
			}
			objWriter.Write("</ul>");

			foreach (XForm objForm in _FORMS)
			{
				objForm.Render(objWriter, cStatus);
			}
			foreach (WebCellsPanel objPanel in _WXF_PANELS)
			{
				objPanel.Render(objWriter, objCaptions);
			}
			objWriter.Write("</form></body></html>");
			objWriter.Flush();
		}

		internal static string Posted(HttpContext objHttpContext, string cName)
		{
			return objHttpContext.Request.Form[cName] ?? objHttpContext.Request.QueryString[cName];
		}

		internal static string Encode(string cText)
		{
			return HttpUtility.HtmlAttributeEncode(cText ?? "");
		}

		private static string Hidden(string cName, string cValue)
		{
			return "<input type=\"hidden\" name=\"" + Encode(cName) + "\" value=\"" + Encode(cValue) + "\" />";
		}
	}
}
