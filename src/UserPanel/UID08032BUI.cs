/*
 * Drives the transfer-line page as a BaseAction. OnInit loads request state into the view and
 * copies its database name, event arguments, view status and logon id. Process then opens a
 * writeable StreamContext, shares it with the model and calls base.Process; Render writes the
 * view. The default, update, add and delete handlers commit only when the entity returned by the
 * model has no exceptions, then move that entity and the event status and stage into the view.
 * Every handler copies the returned exceptions to the view whatever the outcome, and OnInit must
 * run before Process because Process opens the context on the DbName that OnInit sets.
 */
using System;
using Ixlelin.Framework.Column;
using Ixlelin.Framework.Business;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
	public class UID08032BUI : BaseAction
	{
		private const string ZFILE_NAME = "UID08032BC";
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// One instance per controller. OnRetrieve and OnUserDef write into it, so Data entries and
		/// codes set by one call stay in place for later calls.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();
		private UID08032BM _UID08032BM = new UID08032BM();
		
		private Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
		private Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
		private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
		private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
		private Ixlelin.UserPanel.UID08032BV _UID08032BV = new Ixlelin.UserPanel.UID08032BV();

		public UID08032BUI()
		{
			
		}
		
		/// <summary>
		/// Prepares search input by event code and then always retrieves. LOOKUP sets the lookup
		/// text and column, PICKUP sets TM_DT, and ACTIVETAB restores saved panel state. Any other
		/// code, such as "NEXT" from OnDelete, goes straight to the retrieve.
		/// </summary>
		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;

			UID08032BE oE = _UID08032BV.Entity;
			if(cDefined_Code == "LOOKUP")
			{
				// An empty ZZWebOption falls to the else branch, which searches column TM_DT. A
				// named column passes through unchanged, while the marker ZZLOOKUP_ANY_COLUMN is
				// swapped for a key list.
				if(this._UID08032BV.ZZWebOption!="")
				{
					if(this._UID08032BV.ZZWebOption!="ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"]=this._UID08032BV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"]=this._UID08032BV.ZZWebOption;
						// Saving the lookup text and column under panel UID08032B lets a later
						// ACTIVETAB event restore them.
						this._UID08032BV.ZZPanels["UID08032B","lookup"] = this._UID08032BV.ZZLookup;
						this._UID08032BV.ZZPanels["UID08032B","column"] = this._UID08032BV.ZZWebOption;
					}
					else
					{
						// Each append adds ";" first, so the list starts with a separator. After
						// two lines it is ";TMRDTLM.TM_NO;TMRDTLM.TM_DT".
						string zKeys = "";
						zKeys = zKeys + ";" + ("TMRDTLM.TM_NO");
						zKeys = zKeys + ";" + ("TMRDTLM.TM_DT");
						zKeys = zKeys + ";" + ("TMRDTLM.ITEM_NO");
						zKeys = zKeys + ";" + ("TMRDTLM.UOM_CODE");
						zKeys = zKeys + ";" + ("TMRDTLM.TRANS_UDFX1");
						zKeys = zKeys + ";" + ("TMRDTLM.TRANS_UDFN1");
						zKeys = zKeys + ";" + ("TMRDTLM.TRANS_UDFX3");
						zKeys = zKeys + ";" + ("TMRDTLM.TRANS_UDFX4");
						zKeys = zKeys + ";" + ("TMRDTLM.REFX_NO");
						zKeys = zKeys + ";" + ("TMRDTLM.TRANS_RMK");

						this._XEventArgs.Data["LOOKUP_DATA"]=this._UID08032BV.ZZLookup;
						this._XEventArgs.Data["LOOKUP_COLUMN_NAME"]=zKeys;
						this._UID08032BV.ZZPanels["UID08032B","lookup"] = this._UID08032BV.ZZLookup;
						// The panel keeps the marker, not the expanded list, so ACTIVETAB restores
						// the marker and the next LOOKUP rebuilds the list.
						this._UID08032BV.ZZPanels["UID08032B","column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					_XEventArgs.Data["LOOKUP_DATA"]=this._UID08032BV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"]="TM_DT";
					this._UID08032BV.ZZPanels["UID08032B","lookup"] = this._UID08032BV.ZZLookup;
					this._UID08032BV.ZZPanels["UID08032B","column"] = "TM_DT";
				}
			}
			else if(cDefined_Code == "PICKUP")
			{
				// Event options are '|'-separated key=value pairs, Base64-decoded during Split.
				// These settings must be made before Split runs, and only TM_DT is read from the
				// result.
				Ixlelin.Framework.Util.Spliter oS = new Ixlelin.Framework.Util.Spliter(this._UID08032BV.ZZEventOpts);
				oS.Separator = '|';
				oS.Separatorb = '=';
				oS.DecodeBase64 = true;
				oS.Split();
				oE.TM_DT = oS["TM_DT"];
			}
			else if(cDefined_Code == "ACTIVETAB")
			{
				this._UID08032BV.ZZLookup = this._UID08032BV.ZZPanels["UID08032B","lookup"];
				this._UID08032BV.ZZWebOption = this._UID08032BV.ZZPanels["UID08032B","column"];
				this._UID08032BV.ZZEventStage = this._UID08032BV.ZZPanels["UID08032B","stage"];
				oWebWxfPanel.VIEW_STATUS = this._UID08032BV.ZZPanels.getVContexts("UID08032B","view_status");

				oE.TM_NO = this._UID08032BV.ZZPanels["UID08032A","XTM_NO"];
			}

			// Antispoofing URI Queries XTM_NO
			oE.TM_NO = this._UID08032BV.ZZPanels["UID08032A","XTM_NO"];

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE1 ");
			UID08032BE oE1 = _UID08032BM.Retrieves(_XEventArgs, oE);
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + oE1.DATA_STATUS_CODE );

			// The foreach has no braces, so only the next trace call is its body.
			foreach(LogisticException obj in oE1.Exceptions)
			ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + obj.Name + " - " + obj.Logistic + " - " + obj.Refx);

			ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + oE1.Exceptions.Count );
			ZZTrace.Debug(ZFILE_NAME,oE1.TM_DT);

			// In both branches the view takes the retrieved entity and the event status and stage
			// only when the status is "Verified"; otherwise the view keeps its previous entity.
			if(cDefined_Code == "LOOKUP")
			{
				if(oE1.DATA_STATUS_CODE == "Verified")
				{
					this._UID08032BV.Entity = oE1;
					this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
					this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
				}
				

			}
			else
			{
				if(oE1.DATA_STATUS_CODE == "Verified")
				{
					this._UID08032BV.Entity = oE1;
					this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
					this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
				}
			}

			this._UID08032BV.Exceptions = oE1.Exceptions;
		}
		
		public override void OnDefault()
		{
			UID08032BE oM = _UID08032BM.Default(_UID08032BV.Entity);
			if(oM.Exceptions.Count == 0)
			{
				// Commit comes before the view update, so if it throws, the view keeps its old
				// entity.
				base.Trans.Commit();

				this._UID08032BV.Entity = oM;
				this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
				this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
			}
			this._UID08032BV.Exceptions = oM.Exceptions;
		}

		/// <summary>
		/// Follows the OnDefault pattern, tracing the status and each exception first; OnAddNew
		/// does the same with AddNew.
		/// </summary>
		public override void OnUpdate()
		{
			UID08032BE oM = _UID08032BM.Update(_UID08032BV.Entity);
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + oM.DATA_STATUS_CODE );

			foreach(LogisticException obj in oM.Exceptions)
			ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + obj.Name + " - " + obj.Logistic + " - " + obj.Refx);

			ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + oM.Exceptions.Count );
			if(oM.Exceptions.Count == 0)
			{
				base.Trans.Commit();

				this._UID08032BV.Entity = oM;
				this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
				this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
			}
			this._UID08032BV.Exceptions = oM.Exceptions;
		}

		public override void OnAddNew()
		{
			UID08032BE oM = _UID08032BM.AddNew(_UID08032BV.Entity);
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + oM.DATA_STATUS_CODE );

			foreach(LogisticException obj in oM.Exceptions)
			ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + obj.Name + " - " + obj.Logistic + " - " + obj.Refx);

			ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + oM.Exceptions.Count );
			if(oM.Exceptions.Count == 0)
			{
				base.Trans.Commit();

				this._UID08032BV.Entity = oM;
				this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
				this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
			}
			this._UID08032BV.Exceptions = oM.Exceptions;
		}

		public override void OnDelete()
		{
			UID08032BE oM = _UID08032BM.Delete(_UID08032BV.Entity);
			if(oM.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				// "NEXT" matches none of OnRetrieve's branches, so it reloads by the panel TM_NO.
				// OnRetrieve sets the view's exceptions to the retrieve's list, which the last
				// line of this method then replaces with the delete's empty list.
				OnRetrieve("NEXT");
				this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
				this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
			}
			this._UID08032BV.Exceptions = oM.Exceptions;
		}

		/// <summary>
		/// Fills the shared arguments with the action, defined code, current view status and sender
		/// "UID08032B" before calling UserDefine. Unlike the other write handlers, it never calls
		/// Commit.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			this._XEventArgs.UDEF_CODE = cDefined_Code;
			this._XEventArgs.Events = cAction_Code;
			this._XEventArgs.STATUS_CODE = this._UID08032BV.ZZVIEW_STATUS_CODE;
			this._XEventArgs.Sender = "UID08032B";

			UID08032BE oM = _UID08032BM.UserDefine(_XEventArgs, this._UID08032BV.Entity);
			if(oM.Exceptions.Count == 0)
			{
				this._UID08032BV.Entity = oM;
				this._UID08032BV.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZEventStatus;
				this._UID08032BV.ZZVIEW_STAGEU_CODE = this._UID08032BV.ZZEventStage;
				ZZTrace.Debug(ZFILE_NAME,cAction_Code + "," + cDefined_Code);
			}
			this._UID08032BV.Exceptions = oM.Exceptions;
		}

		public override void Process()
		{
			try
			{
				// A new writeable context is opened for each Process call, on the DbName set in
				// OnInit.
				base.Trans = new StreamContext(base.DbName);
				base.Trans.Writeable = true;

				// The model gets the same context, so its work, the handlers' Commit and the
				// rollback below all act on one context. Trans and ZZLiveBlock must be set before
				// Initialize.
				_UID08032BM.Trans = base.Trans;
				_UID08032BM.ZZLiveBlock = this._UID08032BV.ZZLiveBlock;

				_UID08032BM.Initialize();
				base.Process();

				ZZTrace.Debug(ZFILE_NAME,"Process");
			}
			catch(LogisticException ex)
			{
				// The rollback has its own try, so a failing rollback is only traced and does not
				// replace the original error.
				_UID08032BV.Exceptions.Add(ex);
				ZZTrace.Error(ZFILE_NAME,ex);
				try {base.Trans.RollBack();}
				catch (Exception exr) {ZZTrace.Error(ZFILE_NAME,exr);}
			}
			catch(Exception ex)
			{
				// Any other exception is wrapped in a LogisticException built from "UID08032B",
				// "Exception" and the original message.
				_UID08032BV.Exceptions.Add(new LogisticException("UID08032B", "Exception", ex.Message));
				ZZTrace.Error(ZFILE_NAME,ex);
				try {base.Trans.RollBack();}
				catch (Exception exr) {ZZTrace.Error(ZFILE_NAME,exr);}
			}
			finally
			{
				base.Trans.Close();
				ZZTrace.Debug(ZFILE_NAME,"Finally");
			}
		}

		public override void OnInit(System.Web.HttpContext objHttpContext)
		{
			// The view must read the request first, since every value copied below comes from it;
			// setValue runs last.
			this._UID08032BV.OnInit(objHttpContext);

			base.DbName = this._UID08032BV.DbName;

			base.ZZEventArgs = this._UID08032BV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = this._UID08032BV.ZZVIEW_STATUS_CODE;

			_UID08032BM.ZZLOGON_ID = this._UID08032BV.ZZLOGON_ID;

			this._UID08032BV.setValue();
		}
		
		public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			this._UID08032BV.getValue();
			this._UID08032BV.Render(objTextWriter);
		}
	}
}
