// Replacement of the maker's Ixlelin.Framework.Business, written from its callers: BaseAction is the
// IHttpHandler start of a panel, one request = OnInit, Process, Render.
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The start of a panel: dispatches the posted event to its handler.
	/// </summary>
	public class BaseAction : IHttpHandler
	{
		private StreamContext _Trans;
		private string _DbName = "";
		private string _ZZEventArgs = "";
		private string _ZZVIEW_STATUS_CODE = "";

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

		public string ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}

		public string ZZVIEW_STATUS_CODE
		{
			get { return _ZZVIEW_STATUS_CODE; }
			set { _ZZVIEW_STATUS_CODE = value; }
		}

		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			objHttpContext.Response.ContentType = "text/html";
			OnInit(objHttpContext);
			Process();
			Render(new HtmlTextWriter(objHttpContext.Response.Output));
		}

		public virtual void OnInit(HttpContext objHttpContext)
		{
		}

		public virtual void Process()
		{
			switch (_ZZEventArgs)
			{
				case "":
				case "FIRST":
				case "PREV":
				case "NEXT":
				case "LAST":
				case "CANCEL":
				case "LOOKUP":
				case "PICKUP":
				case "ACTIVETAB":
					OnRetrieve(_ZZEventArgs);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "SAVE":
					if (_ZZVIEW_STATUS_CODE == "ADDNEW")
					{
						OnAddNew();
					}
					else if (_ZZVIEW_STATUS_CODE == "UPDATE")
					{
						OnUpdate();
					}
					break;
				case "DELETE":
					OnDelete();
					break;
				case "EDIT":
					OnRetrieve("EDIT");
					break;
				default:
					OnUserDef(_ZZEventArgs, ZZGeneral.XRequest("ZZEventOpts"));
					break;
			}
		}

		public virtual void Render(HtmlTextWriter objTextWriter)
		{
		}

		public virtual void OnRetrieve(string cDefined_Code)
		{
		}

		public virtual void OnDefault()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnAddNew()
		{
		}

		public virtual void OnDelete()
		{
		}

		public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
		{
		}
	}

	/// <summary>
	/// Base of a panel's business logic.
	/// </summary>
	public class BLogic
	{
		private StreamContext _Trans;
		private string _ZZLiveBlock = "";
		private string _ZZLOGON_ID = "";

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

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
	}

	/// <summary>
	/// What a business call is asked to do.
	/// </summary>
	public class XEventArgs
	{
		private string _UDEF_CODE = "";
		private string _Events = "";
		private string _STATUS_CODE = "";
		private string _Sender = "";
		private int _Top = 0;
		private VContexts _Data = new VContexts();

		public string UDEF_CODE
		{
			get { return _UDEF_CODE; }
			set { _UDEF_CODE = value; }
		}

		public string Events
		{
			get { return _Events; }
			set { _Events = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public string Sender
		{
			get { return _Sender; }
			set { _Sender = value; }
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		public VContexts Data
		{
			get { return _Data; }
		}
	}

	/// <summary>
	/// The panel's log, on the standard error; Debug writes only while IXLELIN_DEBUG_LOG.
	/// </summary>
	public static class ZZTrace
	{
		private static bool _IXLELIN_DEBUG_LOG = false;

		public static bool IXLELIN_DEBUG_LOG
		{
			get { return _IXLELIN_DEBUG_LOG; }
			set { _IXLELIN_DEBUG_LOG = value; }
		}

		public static void Debug(string cFile, string cText)
		{
			if (_IXLELIN_DEBUG_LOG)
			{
				Console.Error.WriteLine(cFile + ": " + cText);
			}
		}

		public static void Error(string cFile, Exception objException)
		{
			Console.Error.WriteLine(cFile + ": " + objException);
		}

		public static void Error(string cFile, string cText)
		{
			Console.Error.WriteLine(cFile + ": " + cText);
		}
	}
}

namespace Ixlelin.Framework.Column
{
	/// <summary>
	/// The column namespace that the panels name.
	/// </summary>
	internal static class ColumnNamespace
	{
	}
}
