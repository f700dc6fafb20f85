/*
 * Drives one data-entry screen for detail rows: a form of TMRDTLM fields, a paged grid of matching
 * rows, and a quick-search box, all rendered inside one window. OnInit must run first, since it
 * reads the request status, resolves the logon, creates the shared StreamContext and builds every
 * control, custom field, lookup and grid panel before initialising the window. setValue copies the
 * form's text into the entity, and getValue copies the entity back into the controls and the
 * shared panel store. Render then builds the toolbars, limits the grid to the TM_NO published
 * under the UID08032A panel, adds any quick-search clause, and writes the window out. View status
 * and stage codes are written back to the status bag in Render, which is where OnInit reads them
 * on the next request.
 */
#region using
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Dot.StreamObject;
#endregion

namespace Ixlelin.UserPanel {
    /// <summary>
    /// Holds per-request state in instance fields, so one instance serves one request from OnInit
    /// to Render. Most fields are controls that are configured once in OnInit and read or written
    /// by setValue, getValue and Render.
    /// </summary>
    public class UID08032BV {

        /// <summary>
        /// Used as the source tag for the ZZTrace calls in OnInit and Render.
        /// </summary>
        private const string ZFILE_NAME = "UID08032BV";
        /// <summary>
        /// Handed to the grid panel as ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Stays null until OnInit creates it. OnInit then fills it with the fixed fields, the
        /// custom fields and the permission-gated captions before handing it to oWindow.
        /// </summary>
        private Ixlelin.Framework.UI.XForm oXForm;

        /// <summary>
        /// Null until OnInit builds it from DbName. The same instance is then handed to the
        /// converter, the permission checker, dbTab, the window, the lookup, the option, dependency
        /// and custom-field loaders, the toolbar, the button builders and the grid panel.
        /// </summary>
        private StreamContext Trans;

        /// <summary>
        /// The instance created here is replaced in OnInit by the panels that dbTab creates. Values
        /// are addressed by panel code and key: getValue writes XTM_DT under UID08032B, and Render
        /// reads XTM_NO under UID08032A to filter the grid.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();

        /// <summary>
        /// Its AccessRight result decides whether the security and audit captions are added to the
        /// form at all.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Initialised from the HttpContext in OnInit and read by string key. setValue reads
        /// IsPostBack from it, Render writes the view codes back into it, and it then becomes the
        /// window's WindowsStatus.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Carries the quick-search text. Render combines it with _WebOption's selected column to
        /// form a grid where clause.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Rendered as Txt_Quick_Field. Its entries are table.column keys plus an optional
        /// ZZLOOKUP_ANY_COLUMN entry, and its Text is the column the quick search applies to.
        /// </summary>
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        /// <summary>
        /// Overwritten in Render by the toolbar's buttons before being added to the window.
        /// </summary>
        private WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// Configured in OnInit as the "Wxf" grid over QID08032B with 15 rows per page. Its where
        /// clauses and pointer value are set in Render just before Process.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// These caption controls are filled by getValue on every call, but they join the form only
        /// when the SECURITY_CODE access right is granted in OnInit.
        /// </summary>
        private WebCaption objTMRDTLM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objTMRDTLM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objTMRDTLM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objTMRDTLM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objTMRDTLM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objTMRDTLM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objTMRDTLM_UZADD_DATE = new WebCaption();
        private WebCaption objTMRDTLM_UZADD_USER = new WebCaption();
        private WebCaption objTMRDTLM_UZCHG_DATE = new WebCaption();
        private WebCaption objTMRDTLM_UZCHG_USER = new WebCaption();
        private WebCaption objTMRDTLM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objTMRDTLM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Always added to the form, hidden, with Index 102002. That index places it between TM_NO
        /// (102000) and TM_DT (103000).
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Its text is fixed to the screen code in OnInit, and it is added to the form regardless
        /// of permission.
        /// </summary>
        private WebCaption objTMRDTLM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Collects every custom field built in OnInit, in the order the CDF rows arrive. The same
        /// objects are also added to oXForm.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();

        /// <summary>
        /// Passed by reference to the window in Render, so callers can add entries before Render
        /// runs.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        /// <summary>
        /// Only read and written through the ATVT_CODE property.
        /// </summary>
        private string _ATVT_CODE = "";

        /// <summary>
        /// Reassigned to the same value at the start of OnInit, and used as the key for captions,
        /// permissions, panels, the form and the grid.
        /// </summary>
        private string UID_CODE = "UID08032B";

        private string _DbName = "";
        /// <summary>
        /// Starts as NONE and is exposed only through DATA_STATUS_CODE. The toolbar and button
        /// builders in Render read the entity's DATA_STATUS_CODE instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";

        /// <summary>
        /// Taken from the status bag first. If that is empty, OnInit falls back to the LOGON_LANG
        /// stored in the live block.
        /// </summary>
        private string _LOGON_LANG = "";
        /// <summary>
        /// Key into XLiveManagement from which OnInit reads LOGON_ID and, if needed, LOGON_LANG. It
        /// is also passed to the converter and the window.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        /// <summary>
        /// Converts between control text and entity values in both directions. OnInit gives it the
        /// live block and Trans before any conversion runs.
        /// </summary>
        private XConvert _Convert = new XConvert();
        private ZZCaptions _Captions = new ZZCaptions();

        /// <summary>
        /// Shuttle between the controls and the data layer. It can be swapped through the Entity
        /// property, which changes what getValue shows and which DATA_STATUS_CODE and PK_DATA
        /// Render uses.
        /// </summary>
        private UID08032BE _UID08032BEntity = new UID08032BE();

        /// <summary>
        /// The TMRDTLM controls other than SERIAL_NO and TRANS_QTY are also offered as quick-search
        /// columns. The VARIABLE controls are not searchable. Each control paired with a Brw object
        /// gets that browser attached in OnInit.
        /// </summary>
        private WebTextBox objTMRDTLM_TM_NO = new WebTextBox();
        private WebBrowser objTMRDTLM_TM_NOBrw = new WebBrowser();
        private WebTextBox objTMRDTLM_TM_DT = new WebTextBox();
        private WebDigitBox objTMRDTLM_SERIAL_NO = new WebDigitBox();
        private WebTextBox objVARIABLE_TRANS_CODE = new WebTextBox();
        private WebDateBox objVARIABLE_TRANS_DATE = new WebDateBox();
        private WebTextBox objTMRDTLM_ITEM_NO = new WebTextBox();
        private WebBrowser objTMRDTLM_ITEM_NOBrw = new WebBrowser();
        private WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
        private WebTextBox objTMRDTLM_UOM_CODE = new WebTextBox();
        private WebBrowser objTMRDTLM_UOM_CODEBrw = new WebBrowser();
        private WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();
        private WebTextBox objVARIABLE_WH_CODE = new WebTextBox();
        private WebTextBox objTMRDTLM_TRANS_UDFX1 = new WebTextBox();
        private WebBrowser objTMRDTLM_TRANS_UDFX1Brw = new WebBrowser();
        private WebFloatBox objVARIABLE_STK_QTY = new WebFloatBox();
        private WebTextBox objVARIABLE_WH_REFX = new WebTextBox();
        private WebTextBox objTMRDTLM_TRANS_UDFN1 = new WebTextBox();
        private WebBrowser objTMRDTLM_TRANS_UDFN1Brw = new WebBrowser();
        private WebFloatBox objVARIABLE_STK_QTY_TO = new WebFloatBox();
        private WebTextBox objTMRDTLM_TRANS_UDFX3 = new WebTextBox();
        private WebBrowser objTMRDTLM_TRANS_UDFX3Brw = new WebBrowser();
        private WebTextBox objTMRDTLM_TRANS_UDFX4 = new WebTextBox();
        private WebBrowser objTMRDTLM_TRANS_UDFX4Brw = new WebBrowser();
        private WebFloatBox objTMRDTLM_TRANS_QTY = new WebFloatBox();
        private WebTextBox objTMRDTLM_REFX_NO = new WebTextBox();
        private WebMemoBox objTMRDTLM_TRANS_RMK = new WebMemoBox();

        /// <summary>
        /// Reads every editable control's Text through _Convert into the matching entity property.
        /// On a non-postback request, a non-empty lnk_TMRDTLM_TM_DT request value replaces TM_DT.
        /// For example, an initial request with that parameter set stores the parameter, not the
        /// hidden box's text.
        /// </summary>
        public void setValue() {
            _UID08032BEntity.TM_NO = _Convert.ToString(objTMRDTLM_TM_NO.Text);
            _UID08032BEntity.TM_DT = _Convert.ToString(objTMRDTLM_TM_DT.Text);
            // An empty IsPostBack entry is treated as the first load of the page, which is the
            // only time the request parameter may override TM_DT.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_TMRDTLM_TM_DT") != "")
                {
                    _UID08032BEntity.TM_DT = ZZGeneral.XRequest("lnk_TMRDTLM_TM_DT");
                }
            }
            // SERIAL_NO is the only integer conversion. TRANS_DATE goes through ToDateTime, and
            // the three quantity boxes go through ToDecimal.
            _UID08032BEntity.SERIAL_NO = _Convert.ToInt(objTMRDTLM_SERIAL_NO.Text);
            _UID08032BEntity.TRANS_CODE = _Convert.ToString(objVARIABLE_TRANS_CODE.Text);
            _UID08032BEntity.TRANS_DATE = _Convert.ToDateTime(objVARIABLE_TRANS_DATE.Text);
            _UID08032BEntity.ITEM_NO = _Convert.ToString(objTMRDTLM_ITEM_NO.Text);
            _UID08032BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
            _UID08032BEntity.UOM_CODE = _Convert.ToString(objTMRDTLM_UOM_CODE.Text);
            _UID08032BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
            _UID08032BEntity.WH_CODE = _Convert.ToString(objVARIABLE_WH_CODE.Text);
            _UID08032BEntity.TRANS_UDFX1 = _Convert.ToString(objTMRDTLM_TRANS_UDFX1.Text);
            _UID08032BEntity.STK_QTY = _Convert.ToDecimal(objVARIABLE_STK_QTY.Text);
            _UID08032BEntity.WH_REFX = _Convert.ToString(objVARIABLE_WH_REFX.Text);
            _UID08032BEntity.TRANS_UDFN1 = _Convert.ToString(objTMRDTLM_TRANS_UDFN1.Text);
            _UID08032BEntity.STK_QTY_TO = _Convert.ToDecimal(objVARIABLE_STK_QTY_TO.Text);
            _UID08032BEntity.TRANS_UDFX3 = _Convert.ToString(objTMRDTLM_TRANS_UDFX3.Text);
            _UID08032BEntity.TRANS_UDFX4 = _Convert.ToString(objTMRDTLM_TRANS_UDFX4.Text);
            _UID08032BEntity.TRANS_QTY = _Convert.ToDecimal(objTMRDTLM_TRANS_QTY.Text);
            _UID08032BEntity.REFX_NO = _Convert.ToString(objTMRDTLM_REFX_NO.Text);
            _UID08032BEntity.TRANS_RMK = _Convert.ToString(objTMRDTLM_TRANS_RMK.Text);
        }

        public void getValue() {
            // Publishes TM_DT to the shared panel store under this screen's code before filling
            // the controls, so other panels sharing objWebPanels can read it.
            objWebPanels["UID08032B", "XTM_DT"] = _Convert.ToString(_UID08032BEntity.TM_DT);
            objTMRDTLM_TM_NO.Text = _Convert.ToString(_UID08032BEntity.TM_NO);
            objTMRDTLM_TM_DT.Text = _Convert.ToString(_UID08032BEntity.TM_DT);
            objTMRDTLM_SERIAL_NO.Text = _Convert.ToString(_UID08032BEntity.SERIAL_NO);
            objVARIABLE_TRANS_CODE.Text = _Convert.ToString(_UID08032BEntity.TRANS_CODE);
            objVARIABLE_TRANS_DATE.Text = _Convert.ToString(_UID08032BEntity.TRANS_DATE);
            objTMRDTLM_ITEM_NO.Text = _Convert.ToString(_UID08032BEntity.ITEM_NO);
            objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID08032BEntity.ITEM_NAME01);
            objTMRDTLM_UOM_CODE.Text = _Convert.ToString(_UID08032BEntity.UOM_CODE);
            objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID08032BEntity.ITEM_NAME02);
            objVARIABLE_WH_CODE.Text = _Convert.ToString(_UID08032BEntity.WH_CODE);
            objTMRDTLM_TRANS_UDFX1.Text = _Convert.ToString(_UID08032BEntity.TRANS_UDFX1);
            objVARIABLE_STK_QTY.Text = _Convert.ToString(_UID08032BEntity.STK_QTY);
            objVARIABLE_WH_REFX.Text = _Convert.ToString(_UID08032BEntity.WH_REFX);
            objTMRDTLM_TRANS_UDFN1.Text = _Convert.ToString(_UID08032BEntity.TRANS_UDFN1);
            objVARIABLE_STK_QTY_TO.Text = _Convert.ToString(_UID08032BEntity.STK_QTY_TO);
            objTMRDTLM_TRANS_UDFX3.Text = _Convert.ToString(_UID08032BEntity.TRANS_UDFX3);
            objTMRDTLM_TRANS_UDFX4.Text = _Convert.ToString(_UID08032BEntity.TRANS_UDFX4);
            objTMRDTLM_TRANS_QTY.Text = _Convert.ToString(_UID08032BEntity.TRANS_QTY);
            objTMRDTLM_REFX_NO.Text = _Convert.ToString(_UID08032BEntity.REFX_NO);
            objTMRDTLM_TRANS_RMK.Text = _Convert.ToString(_UID08032BEntity.TRANS_RMK);
            // The audit and security values are assigned as plain strings without _Convert.
            // USECURITY_RIGHT is the one value turned to text with ToString.
            objTMRDTLM_USECURITY_CODE1.Text = _UID08032BEntity.USECURITY_CODE1;
            objTMRDTLM_USECURITY_CODE2.Text = _UID08032BEntity.USECURITY_CODE2;
            objTMRDTLM_USECURITY_CODE3.Text = _UID08032BEntity.USECURITY_CODE3;
            objTMRDTLM_USECURITY_CODE4.Text = _UID08032BEntity.USECURITY_CODE4;
            objTMRDTLM_USECURITY_CODE5.Text = _UID08032BEntity.USECURITY_CODE5;
            objTMRDTLM_USECURITY_CODE6.Text = _UID08032BEntity.USECURITY_CODE6;
            objTMRDTLM_USECURITY_RIGHT.Text = _UID08032BEntity.USECURITY_RIGHT.ToString();
            objTMRDTLM_UZADD_DATE.Text = _UID08032BEntity.UZADD_DATE;
            objTMRDTLM_UZADD_USER.Text = _UID08032BEntity.UZADD_USER;
            objTMRDTLM_UZCHG_DATE.Text = _UID08032BEntity.UZCHG_DATE;
            objTMRDTLM_UZCHG_USER.Text = _UID08032BEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds the whole screen in dependency order. It first sets DbName, the status bag, the
        /// live block values and Trans, then loads captions, the quick-search option and lookup,
        /// and the fixed fields. After those come the custom fields, the gated captions, the
        /// dependencies and the grid, and window initialisation comes last once every part is
        /// attached.
        /// </summary>
        public void OnInit(HttpContext objHttpContext) {
            UID_CODE = "UID08032B";
            // DbName must be set here because Trans, the live manager, the captions, the lookup,
            // the form and the grid all read it.
            DbName = ZZGeneral.DbName();

            // The status bag must be initialised from the context before any of the reads below.
            // The two codes written here identify this screen and its query.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID08032B";

            // Copies per-request values out of the status bag. Render writes the two view codes
            // back, which completes the round trip for the next request.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // Created only after DbName is known. Every component configured later receives this
            // same Trans.
            Trans = new StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);

            // getInstance returns a shared manager, so DbName is set on it before the live block
            // is indexed.
            XLiveManagement objLiveManagement = XLiveManagement.getInstance();
            objLiveManagement.DbName = DbName;

            ZZLOGON_ID = objLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // Fallback keeps the status bag's language when present, and otherwise uses the live
            // block's stored language.
            if (LOGON_LANG == "") {
                LOGON_LANG = objLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            // A fresh caption store replaces the field's initial one and gets DbName. LoadCaption
            // runs further down, before the first Caption lookup.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;

            _DocsPermission.Trans = Trans;

            // dbTab builds the panel set for this screen code using Trans. The result replaces
            // objWebPanels, so a ZZPanels value assigned before OnInit is discarded.
            dbTab objdbTab = new dbTab();
            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;

            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            ZZSetting objConf = new ZZSetting();
            objConf.Trans = Trans;

            _Captions.LoadCaption();
            // The quick-search option starts in VIEW status and is named Txt_Quick_Field, which is
            // the control the page posts back as ZZWebOption.
            _WebOption.Name = "Txt_Quick_Field";

            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            // The setting defaults to YES. When it is on, the any-column entry is added first, and
            // the option's STATUS_CODE and VIEW_STAGEU_CODE are switched to HIDDEN.
            bool ZZLOOKUP_ANY_COLUMN = objConf.getBoolean("ZZLOOKUP_ANY_COLUMN" , "YES");
            if (ZZLOOKUP_ANY_COLUMN)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
                
            }

            // Each key is a table.column name that Render passes straight to AddXWhereClause when
            // selected. The same ten columns form the list used for ZZLOOKUP_ANY_COLUMN.
            _WebOption.Add("TMRDTLM.TM_NO", _Captions.Caption(UID_CODE, "lbl_TM_NO"));
            _WebOption.Add("TMRDTLM.TM_DT", _Captions.Caption(UID_CODE, "lbl_TM_DT"));
            _WebOption.Add("TMRDTLM.ITEM_NO", _Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
            _WebOption.Add("TMRDTLM.UOM_CODE", _Captions.Caption(UID_CODE, "lbl_UOM_CODE"));
            _WebOption.Add("TMRDTLM.TRANS_UDFX1", _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX1"));
            _WebOption.Add("TMRDTLM.TRANS_UDFN1", _Captions.Caption(UID_CODE, "lbl_TRANS_UDFN1"));
            _WebOption.Add("TMRDTLM.TRANS_UDFX3", _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX3"));
            _WebOption.Add("TMRDTLM.TRANS_UDFX4", _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX4"));
            _WebOption.Add("TMRDTLM.REFX_NO", _Captions.Caption(UID_CODE, "lbl_REFX_NO"));
            _WebOption.Add("TMRDTLM.TRANS_RMK", _Captions.Caption(UID_CODE, "lbl_TRANS_RMK"));

            // The lookup is bound to the option so the search text and selected column travel
            // together. It must be added to the window before the window's OnInit.
            _WebLookup.UGET_CODE = "QDD08032B";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;

            XDepend objDepend = new XDepend();
            objDepend.UID_CODE = UID_CODE;
            objDepend.Trans = Trans;

            ZZCDF objCDF = new ZZCDF();
            objCDF.UID_CODE = UID_CODE;
            objCDF.Trans = Trans;

            // The form is created only now. Everything added below, including custom fields and
            // dependencies, attaches to this instance.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;

            // Each fixed field gets the same sequence of settings and is then added to oXForm.
            // Index values step by 1000 from 102000 to 125000, leaving 106000, 107000, 114000 and
            // 118000 unused.
            objTMRDTLM_TM_NO.Name = "Txt_TMRDTLM_TM_NO";
            objTMRDTLM_TM_NO.OnBlurEvents = "";
            objTMRDTLM_TM_NO.Length = 12;
            objTMRDTLM_TM_NO.Height = 0;
            objTMRDTLM_TM_NO.Decimal_Point = 0;
            // STATUS_CODE takes three forms on this screen: empty, HIDDEN, or the list
            // ADDNEW,UPDATE.
            objTMRDTLM_TM_NO.STATUS_CODE = "";
            objTMRDTLM_TM_NO.Compulsory = false;
            objTMRDTLM_TM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_TM_NO");
            objTMRDTLM_TM_NO.COLSPAN = 1;
            objTMRDTLM_TM_NO.ROWSPAN = 1;
            objTMRDTLM_TM_NO.Index = 102000;
            objTMRDTLM_TM_NO.NEW_LINE = true;
            objTMRDTLM_TM_NO.NEW_CELL = true;
            objTMRDTLM_TM_NO.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TM_NO);
            // The browser is attached after AddObject. It shares the field's UGET_CODE, and its
            // ACTIVE_FIELD names the column in the browsed source that supplies the value.
            objTMRDTLM_TM_NO.Browser = objTMRDTLM_TM_NOBrw;
            objTMRDTLM_TM_NOBrw.UGET_CODE = "UGET0139A";
            objTMRDTLM_TM_NOBrw.Data_Viewer = "";
            objTMRDTLM_TM_NOBrw.ACTIVE_FIELD = "TMRHDTM.TM_NO";
            
            objTMRDTLM_TM_NO.OnBlurEvents = "RefreshData('UGET0139A','XREF','Txt_TMRDTLM_TM_NO');";
            objTMRDTLM_TM_NO.OnBlurEvents = "RefreshData('UGET0165A','VIEW','Txt_TMRDTLM_TM_NO');";
            
            objTMRDTLM_TM_NO.UGET_CODE = "UGET0139A";
            
            

            objTMRDTLM_TM_DT.Name = "Txt_TMRDTLM_TM_DT";
            objTMRDTLM_TM_DT.OnBlurEvents = "";
            objTMRDTLM_TM_DT.Length = 16;
            objTMRDTLM_TM_DT.Height = 0;
            objTMRDTLM_TM_DT.Decimal_Point = 0;
            // TM_DT is hidden. Its value comes either from the posted box or, on first load, from
            // the lnk_TMRDTLM_TM_DT request parameter read in setValue.
            objTMRDTLM_TM_DT.STATUS_CODE = "HIDDEN";
            objTMRDTLM_TM_DT.Compulsory = false;
            objTMRDTLM_TM_DT.Caption = _Captions.Caption(UID_CODE, "lbl_TM_DT");
            objTMRDTLM_TM_DT.COLSPAN = 1;
            objTMRDTLM_TM_DT.ROWSPAN = 1;
            objTMRDTLM_TM_DT.Index = 103000;
            objTMRDTLM_TM_DT.NEW_LINE = true;
            objTMRDTLM_TM_DT.NEW_CELL = true;
            objTMRDTLM_TM_DT.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TM_DT);

            // A digit box with length 5. setValue converts its text with ToInt.
            objTMRDTLM_SERIAL_NO.Name = "Txt_TMRDTLM_SERIAL_NO";
            objTMRDTLM_SERIAL_NO.OnBlurEvents = "";
            objTMRDTLM_SERIAL_NO.Length = 5;
            objTMRDTLM_SERIAL_NO.Height = 0;
            objTMRDTLM_SERIAL_NO.Decimal_Point = 0;
            objTMRDTLM_SERIAL_NO.STATUS_CODE = "";
            objTMRDTLM_SERIAL_NO.Compulsory = false;
            objTMRDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE, "lbl_SERIAL_NO");
            objTMRDTLM_SERIAL_NO.COLSPAN = 1;
            objTMRDTLM_SERIAL_NO.ROWSPAN = 1;
            objTMRDTLM_SERIAL_NO.Index = 104000;
            objTMRDTLM_SERIAL_NO.NEW_LINE = false;
            objTMRDTLM_SERIAL_NO.NEW_CELL = true;
            objTMRDTLM_SERIAL_NO.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_SERIAL_NO);

            objVARIABLE_TRANS_CODE.Name = "Txt_VARIABLE_TRANS_CODE";
            objVARIABLE_TRANS_CODE.OnBlurEvents = "";
            objVARIABLE_TRANS_CODE.Length = 10;
            objVARIABLE_TRANS_CODE.Height = 0;
            objVARIABLE_TRANS_CODE.Decimal_Point = 0;
            objVARIABLE_TRANS_CODE.STATUS_CODE = "";
            objVARIABLE_TRANS_CODE.Compulsory = false;
            objVARIABLE_TRANS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_CODE");
            objVARIABLE_TRANS_CODE.COLSPAN = 1;
            objVARIABLE_TRANS_CODE.ROWSPAN = 1;
            objVARIABLE_TRANS_CODE.Index = 105000;
            objVARIABLE_TRANS_CODE.NEW_LINE = true;
            objVARIABLE_TRANS_CODE.NEW_CELL = true;
            objVARIABLE_TRANS_CODE.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_TRANS_CODE);

            objVARIABLE_TRANS_DATE.Name = "Txt_VARIABLE_TRANS_DATE";
            objVARIABLE_TRANS_DATE.OnBlurEvents = "";
            objVARIABLE_TRANS_DATE.Length = 10;
            objVARIABLE_TRANS_DATE.Height = 0;
            objVARIABLE_TRANS_DATE.Decimal_Point = 0;
            objVARIABLE_TRANS_DATE.STATUS_CODE = "";
            objVARIABLE_TRANS_DATE.Compulsory = false;
            objVARIABLE_TRANS_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_DATE");
            objVARIABLE_TRANS_DATE.COLSPAN = 1;
            objVARIABLE_TRANS_DATE.ROWSPAN = 1;
            objVARIABLE_TRANS_DATE.Index = 108000;
            objVARIABLE_TRANS_DATE.NEW_LINE = false;
            objVARIABLE_TRANS_DATE.NEW_CELL = true;
            objVARIABLE_TRANS_DATE.LINE_REVEAL = false;
            // The single-argument Caption overload supplies the title, unlike the screen-scoped
            // labels used elsewhere.
            objVARIABLE_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            
            oXForm.AddObject(objVARIABLE_TRANS_DATE);

            objTMRDTLM_ITEM_NO.Name = "Txt_TMRDTLM_ITEM_NO";
            objTMRDTLM_ITEM_NO.OnBlurEvents = "";
            objTMRDTLM_ITEM_NO.Length = 18;
            objTMRDTLM_ITEM_NO.Height = 0;
            objTMRDTLM_ITEM_NO.Decimal_Point = 0;
            // ITEM_NO is compulsory and carries ADDNEW,UPDATE. TRANS_QTY and REFX_NO are set up
            // the same way further down.
            objTMRDTLM_ITEM_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_ITEM_NO.Compulsory = true;
            objTMRDTLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NO");
            objTMRDTLM_ITEM_NO.COLSPAN = 1;
            objTMRDTLM_ITEM_NO.ROWSPAN = 1;
            objTMRDTLM_ITEM_NO.Index = 109000;
            objTMRDTLM_ITEM_NO.NEW_LINE = true;
            objTMRDTLM_ITEM_NO.NEW_CELL = true;
            objTMRDTLM_ITEM_NO.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_ITEM_NO);
            // The item browser reads PARTBLM.ITEM_NO through UGET0141A.
            objTMRDTLM_ITEM_NO.Browser = objTMRDTLM_ITEM_NOBrw;
            objTMRDTLM_ITEM_NOBrw.UGET_CODE = "UGET0141A";
            objTMRDTLM_ITEM_NOBrw.Data_Viewer = "";
            objTMRDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
            
            objTMRDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0141A','XREF','Txt_TMRDTLM_ITEM_NO');";
            objTMRDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0142A','VIEW','Txt_TMRDTLM_ITEM_NO');";
            
            objTMRDTLM_ITEM_NO.UGET_CODE = "UGET0141A";
            
            

            objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
            objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
            objVARIABLE_ITEM_NAME01.Length = 40;
            objVARIABLE_ITEM_NAME01.Height = 0;
            objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
            objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
            objVARIABLE_ITEM_NAME01.Compulsory = false;
            objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01");
            // The two item name boxes span 4 columns each and follow their preceding fields with
            // NEW_LINE false.
            objVARIABLE_ITEM_NAME01.COLSPAN = 4;
            objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
            objVARIABLE_ITEM_NAME01.Index = 110000;
            objVARIABLE_ITEM_NAME01.NEW_LINE = false;
            objVARIABLE_ITEM_NAME01.NEW_CELL = true;
            objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_ITEM_NAME01);

            objTMRDTLM_UOM_CODE.Name = "Txt_TMRDTLM_UOM_CODE";
            objTMRDTLM_UOM_CODE.OnBlurEvents = "";
            objTMRDTLM_UOM_CODE.Length = 6;
            objTMRDTLM_UOM_CODE.Height = 0;
            objTMRDTLM_UOM_CODE.Decimal_Point = 0;
            objTMRDTLM_UOM_CODE.STATUS_CODE = "";
            objTMRDTLM_UOM_CODE.Compulsory = false;
            objTMRDTLM_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
            objTMRDTLM_UOM_CODE.COLSPAN = 1;
            objTMRDTLM_UOM_CODE.ROWSPAN = 1;
            objTMRDTLM_UOM_CODE.Index = 111000;
            objTMRDTLM_UOM_CODE.NEW_LINE = true;
            objTMRDTLM_UOM_CODE.NEW_CELL = true;
            objTMRDTLM_UOM_CODE.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_UOM_CODE);
            objTMRDTLM_UOM_CODE.Browser = objTMRDTLM_UOM_CODEBrw;
            // The unit browser uses UOM_CODE as its lookup code rather than a UGET-numbered one,
            // and reads UOMTBLM.UOM_CODE.
            objTMRDTLM_UOM_CODEBrw.UGET_CODE = "UOM_CODE";
            objTMRDTLM_UOM_CODEBrw.Data_Viewer = "";
            objTMRDTLM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
            
            objTMRDTLM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_TMRDTLM_UOM_CODE');";
            
            objTMRDTLM_UOM_CODE.UGET_CODE = "UOM_CODE";
            
            

            objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
            objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
            objVARIABLE_ITEM_NAME02.Length = 40;
            objVARIABLE_ITEM_NAME02.Height = 0;
            objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
            objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
            objVARIABLE_ITEM_NAME02.Compulsory = false;
            objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02");
            objVARIABLE_ITEM_NAME02.COLSPAN = 4;
            objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
            objVARIABLE_ITEM_NAME02.Index = 112000;
            objVARIABLE_ITEM_NAME02.NEW_LINE = false;
            objVARIABLE_ITEM_NAME02.NEW_CELL = true;
            objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_ITEM_NAME02);

            objVARIABLE_WH_CODE.Name = "Txt_VARIABLE_WH_CODE";
            objVARIABLE_WH_CODE.OnBlurEvents = "";
            objVARIABLE_WH_CODE.Length = 10;
            objVARIABLE_WH_CODE.Height = 0;
            objVARIABLE_WH_CODE.Decimal_Point = 0;
            objVARIABLE_WH_CODE.STATUS_CODE = "";
            objVARIABLE_WH_CODE.Compulsory = false;
            objVARIABLE_WH_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_WH_CODE");
            objVARIABLE_WH_CODE.COLSPAN = 1;
            objVARIABLE_WH_CODE.ROWSPAN = 1;
            objVARIABLE_WH_CODE.Index = 113000;
            objVARIABLE_WH_CODE.NEW_LINE = true;
            objVARIABLE_WH_CODE.NEW_CELL = true;
            objVARIABLE_WH_CODE.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_WH_CODE);

            objTMRDTLM_TRANS_UDFX1.Name = "Txt_TMRDTLM_TRANS_UDFX1";
            objTMRDTLM_TRANS_UDFX1.OnBlurEvents = "";
            objTMRDTLM_TRANS_UDFX1.Length = 12;
            objTMRDTLM_TRANS_UDFX1.Height = 0;
            objTMRDTLM_TRANS_UDFX1.Decimal_Point = 0;
            objTMRDTLM_TRANS_UDFX1.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_TRANS_UDFX1.Compulsory = false;
            objTMRDTLM_TRANS_UDFX1.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX1");
            objTMRDTLM_TRANS_UDFX1.COLSPAN = 1;
            objTMRDTLM_TRANS_UDFX1.ROWSPAN = 1;
            objTMRDTLM_TRANS_UDFX1.Index = 115000;
            objTMRDTLM_TRANS_UDFX1.NEW_LINE = false;
            objTMRDTLM_TRANS_UDFX1.NEW_CELL = true;
            objTMRDTLM_TRANS_UDFX1.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TRANS_UDFX1);
            objTMRDTLM_TRANS_UDFX1.Browser = objTMRDTLM_TRANS_UDFX1Brw;
            objTMRDTLM_TRANS_UDFX1Brw.UGET_CODE = "UGET0144A";
            objTMRDTLM_TRANS_UDFX1Brw.Data_Viewer = "";
            objTMRDTLM_TRANS_UDFX1Brw.ACTIVE_FIELD = "WHLOCTM.LOC_CODE";
            
            objTMRDTLM_TRANS_UDFX1.OnBlurEvents = "RefreshData('UGET0144A','XREF','Txt_TMRDTLM_TRANS_UDFX1');";
            
            objTMRDTLM_TRANS_UDFX1.UGET_CODE = "UGET0144A";
            
            

            objVARIABLE_STK_QTY.Name = "Txt_VARIABLE_STK_QTY";
            objVARIABLE_STK_QTY.OnBlurEvents = "";
            objVARIABLE_STK_QTY.Length = 10;
            objVARIABLE_STK_QTY.Height = 0;
            objVARIABLE_STK_QTY.Decimal_Point = 0;
            objVARIABLE_STK_QTY.STATUS_CODE = "";
            objVARIABLE_STK_QTY.Compulsory = false;
            objVARIABLE_STK_QTY.Caption = _Captions.Caption(UID_CODE, "lbl_STK_QTY");
            objVARIABLE_STK_QTY.COLSPAN = 1;
            objVARIABLE_STK_QTY.ROWSPAN = 1;
            objVARIABLE_STK_QTY.Index = 116000;
            objVARIABLE_STK_QTY.NEW_LINE = false;
            objVARIABLE_STK_QTY.NEW_CELL = true;
            objVARIABLE_STK_QTY.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_STK_QTY);

            objVARIABLE_WH_REFX.Name = "Txt_VARIABLE_WH_REFX";
            objVARIABLE_WH_REFX.OnBlurEvents = "";
            objVARIABLE_WH_REFX.Length = 10;
            objVARIABLE_WH_REFX.Height = 0;
            objVARIABLE_WH_REFX.Decimal_Point = 0;
            objVARIABLE_WH_REFX.STATUS_CODE = "";
            objVARIABLE_WH_REFX.Compulsory = false;
            objVARIABLE_WH_REFX.Caption = _Captions.Caption(UID_CODE, "lbl_WH_REFX");
            objVARIABLE_WH_REFX.COLSPAN = 1;
            objVARIABLE_WH_REFX.ROWSPAN = 1;
            objVARIABLE_WH_REFX.Index = 117000;
            objVARIABLE_WH_REFX.NEW_LINE = true;
            objVARIABLE_WH_REFX.NEW_CELL = true;
            objVARIABLE_WH_REFX.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_WH_REFX);

            objTMRDTLM_TRANS_UDFN1.Name = "Txt_TMRDTLM_TRANS_UDFN1";
            objTMRDTLM_TRANS_UDFN1.OnBlurEvents = "";
            objTMRDTLM_TRANS_UDFN1.Length = 12;
            objTMRDTLM_TRANS_UDFN1.Height = 0;
            objTMRDTLM_TRANS_UDFN1.Decimal_Point = 0;
            objTMRDTLM_TRANS_UDFN1.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_TRANS_UDFN1.Compulsory = false;
            objTMRDTLM_TRANS_UDFN1.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFN1");
            objTMRDTLM_TRANS_UDFN1.COLSPAN = 1;
            objTMRDTLM_TRANS_UDFN1.ROWSPAN = 1;
            objTMRDTLM_TRANS_UDFN1.Index = 119000;
            objTMRDTLM_TRANS_UDFN1.NEW_LINE = false;
            objTMRDTLM_TRANS_UDFN1.NEW_CELL = true;
            objTMRDTLM_TRANS_UDFN1.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TRANS_UDFN1);
            objTMRDTLM_TRANS_UDFN1.Browser = objTMRDTLM_TRANS_UDFN1Brw;
            objTMRDTLM_TRANS_UDFN1Brw.UGET_CODE = "UGET0146A";
            objTMRDTLM_TRANS_UDFN1Brw.Data_Viewer = "";
            // TRANS_UDFN1 browses the same WHLOCTM.LOC_CODE column as TRANS_UDFX1, but through
            // UGET0146A instead of UGET0144A.
            objTMRDTLM_TRANS_UDFN1Brw.ACTIVE_FIELD = "WHLOCTM.LOC_CODE";
            
            objTMRDTLM_TRANS_UDFN1.OnBlurEvents = "RefreshData('UGET0146A','XREF','Txt_TMRDTLM_TRANS_UDFN1');";
            
            objTMRDTLM_TRANS_UDFN1.UGET_CODE = "UGET0146A";
            
            

            objVARIABLE_STK_QTY_TO.Name = "Txt_VARIABLE_STK_QTY_TO";
            objVARIABLE_STK_QTY_TO.OnBlurEvents = "";
            objVARIABLE_STK_QTY_TO.Length = 10;
            objVARIABLE_STK_QTY_TO.Height = 0;
            objVARIABLE_STK_QTY_TO.Decimal_Point = 0;
            objVARIABLE_STK_QTY_TO.STATUS_CODE = "";
            objVARIABLE_STK_QTY_TO.Compulsory = false;
            objVARIABLE_STK_QTY_TO.Caption = _Captions.Caption(UID_CODE, "lbl_STK_QTY_TO");
            objVARIABLE_STK_QTY_TO.COLSPAN = 1;
            objVARIABLE_STK_QTY_TO.ROWSPAN = 1;
            objVARIABLE_STK_QTY_TO.Index = 120000;
            objVARIABLE_STK_QTY_TO.NEW_LINE = false;
            objVARIABLE_STK_QTY_TO.NEW_CELL = true;
            objVARIABLE_STK_QTY_TO.LINE_REVEAL = false;
            
            oXForm.AddObject(objVARIABLE_STK_QTY_TO);

            objTMRDTLM_TRANS_UDFX3.Name = "Txt_TMRDTLM_TRANS_UDFX3";
            objTMRDTLM_TRANS_UDFX3.OnBlurEvents = "";
            objTMRDTLM_TRANS_UDFX3.Length = 12;
            objTMRDTLM_TRANS_UDFX3.Height = 0;
            objTMRDTLM_TRANS_UDFX3.Decimal_Point = 0;
            objTMRDTLM_TRANS_UDFX3.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_TRANS_UDFX3.Compulsory = false;
            objTMRDTLM_TRANS_UDFX3.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX3");
            objTMRDTLM_TRANS_UDFX3.COLSPAN = 1;
            objTMRDTLM_TRANS_UDFX3.ROWSPAN = 1;
            objTMRDTLM_TRANS_UDFX3.Index = 121000;
            objTMRDTLM_TRANS_UDFX3.NEW_LINE = true;
            objTMRDTLM_TRANS_UDFX3.NEW_CELL = true;
            objTMRDTLM_TRANS_UDFX3.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TRANS_UDFX3);
            objTMRDTLM_TRANS_UDFX3.Browser = objTMRDTLM_TRANS_UDFX3Brw;
            // TRANS_UDFX3 browses COLORTM.COLOR_CODE, and TRANS_UDFX4 below browses
            // SIZECDM.SIZE_CODE.
            objTMRDTLM_TRANS_UDFX3Brw.UGET_CODE = "COLOR_CODE";
            objTMRDTLM_TRANS_UDFX3Brw.Data_Viewer = "";
            objTMRDTLM_TRANS_UDFX3Brw.ACTIVE_FIELD = "COLORTM.COLOR_CODE";
            
            objTMRDTLM_TRANS_UDFX3.OnBlurEvents = "RefreshData('COLOR_CODE','XREF','Txt_TMRDTLM_TRANS_UDFX3');";
            
            objTMRDTLM_TRANS_UDFX3.UGET_CODE = "COLOR_CODE";
            
            

            objTMRDTLM_TRANS_UDFX4.Name = "Txt_TMRDTLM_TRANS_UDFX4";
            objTMRDTLM_TRANS_UDFX4.OnBlurEvents = "";
            objTMRDTLM_TRANS_UDFX4.Length = 12;
            objTMRDTLM_TRANS_UDFX4.Height = 0;
            objTMRDTLM_TRANS_UDFX4.Decimal_Point = 0;
            objTMRDTLM_TRANS_UDFX4.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_TRANS_UDFX4.Compulsory = false;
            objTMRDTLM_TRANS_UDFX4.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX4");
            objTMRDTLM_TRANS_UDFX4.COLSPAN = 1;
            objTMRDTLM_TRANS_UDFX4.ROWSPAN = 1;
            objTMRDTLM_TRANS_UDFX4.Index = 122000;
            objTMRDTLM_TRANS_UDFX4.NEW_LINE = false;
            objTMRDTLM_TRANS_UDFX4.NEW_CELL = true;
            objTMRDTLM_TRANS_UDFX4.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TRANS_UDFX4);
            objTMRDTLM_TRANS_UDFX4.Browser = objTMRDTLM_TRANS_UDFX4Brw;
            objTMRDTLM_TRANS_UDFX4Brw.UGET_CODE = "SIZE_CODE";
            objTMRDTLM_TRANS_UDFX4Brw.Data_Viewer = "";
            objTMRDTLM_TRANS_UDFX4Brw.ACTIVE_FIELD = "SIZECDM.SIZE_CODE";
            
            objTMRDTLM_TRANS_UDFX4.OnBlurEvents = "RefreshData('SIZE_CODE','XREF','Txt_TMRDTLM_TRANS_UDFX4');";
            objTMRDTLM_TRANS_UDFX4.OnBlurEvents = "RefreshData('UGET0143A','VIEW','Txt_TMRDTLM_TRANS_UDFX4');";
            
            objTMRDTLM_TRANS_UDFX4.UGET_CODE = "SIZE_CODE";
            
            

            objTMRDTLM_TRANS_QTY.Name = "Txt_TMRDTLM_TRANS_QTY";
            objTMRDTLM_TRANS_QTY.OnBlurEvents = "";
            objTMRDTLM_TRANS_QTY.Length = 12;
            objTMRDTLM_TRANS_QTY.Height = 0;
            // TRANS_QTY is the only fixed field with 2 decimal places. The stock quantity boxes
            // use 0.
            objTMRDTLM_TRANS_QTY.Decimal_Point = 2;
            objTMRDTLM_TRANS_QTY.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_TRANS_QTY.Compulsory = true;
            objTMRDTLM_TRANS_QTY.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_QTY");
            objTMRDTLM_TRANS_QTY.COLSPAN = 1;
            objTMRDTLM_TRANS_QTY.ROWSPAN = 1;
            objTMRDTLM_TRANS_QTY.Index = 123000;
            objTMRDTLM_TRANS_QTY.NEW_LINE = true;
            objTMRDTLM_TRANS_QTY.NEW_CELL = true;
            objTMRDTLM_TRANS_QTY.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TRANS_QTY);

            objTMRDTLM_REFX_NO.Name = "Txt_TMRDTLM_REFX_NO";
            objTMRDTLM_REFX_NO.OnBlurEvents = "";
            objTMRDTLM_REFX_NO.Length = 15;
            objTMRDTLM_REFX_NO.Height = 0;
            objTMRDTLM_REFX_NO.Decimal_Point = 0;
            objTMRDTLM_REFX_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_REFX_NO.Compulsory = true;
            objTMRDTLM_REFX_NO.Caption = _Captions.Caption(UID_CODE, "lbl_REFX_NO");
            objTMRDTLM_REFX_NO.COLSPAN = 1;
            objTMRDTLM_REFX_NO.ROWSPAN = 1;
            objTMRDTLM_REFX_NO.Index = 124000;
            objTMRDTLM_REFX_NO.NEW_LINE = false;
            objTMRDTLM_REFX_NO.NEW_CELL = true;
            objTMRDTLM_REFX_NO.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_REFX_NO);

            objTMRDTLM_TRANS_RMK.Name = "Txt_TMRDTLM_TRANS_RMK";
            objTMRDTLM_TRANS_RMK.OnBlurEvents = "";
            // The remark is a memo box of length 80 spanning 4 columns on its own line.
            objTMRDTLM_TRANS_RMK.Length = 80;
            objTMRDTLM_TRANS_RMK.Height = 0;
            objTMRDTLM_TRANS_RMK.Decimal_Point = 0;
            objTMRDTLM_TRANS_RMK.STATUS_CODE = "ADDNEW,UPDATE";
            objTMRDTLM_TRANS_RMK.Compulsory = false;
            objTMRDTLM_TRANS_RMK.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_RMK");
            objTMRDTLM_TRANS_RMK.COLSPAN = 4;
            objTMRDTLM_TRANS_RMK.ROWSPAN = 1;
            objTMRDTLM_TRANS_RMK.Index = 125000;
            objTMRDTLM_TRANS_RMK.NEW_LINE = true;
            objTMRDTLM_TRANS_RMK.NEW_CELL = true;
            objTMRDTLM_TRANS_RMK.LINE_REVEAL = false;
            
            oXForm.AddObject(objTMRDTLM_TRANS_RMK);



            // Builds one control per custom-field row after the fixed fields. CDF_TP_CODE selects
            // the control: D gives a date box, L a check box, N a float box, and any other value a
            // text box.
            objCDF.Process();
            foreach (VContexts objCDFElect in objCDF.ZZCDFS) {
                AComponent objField;

                if (objCDFElect.getValue("CDF_TP_CODE") == "D") {
                    objField = new WebDateBox();



                } else if (objCDFElect.getValue("CDF_TP_CODE") == "L") {
                    objField = new WebCheckBox();



                } else if (objCDFElect.getValue("CDF_TP_CODE") == "N") {

                    objField = new WebFloatBox();



                } else {
                    objField = new WebTextBox();



                }

                // The control name is Txt_CDF_ followed by CDF_CODE. For a CDF_CODE of ABC this
                // gives Txt_CDF_ABC.
                objField.Name = "Txt_CDF_" + objCDFElect.getValue("CDF_CODE");
                objField.Length = objCDFElect.getInteger("CDF_LENGTH");
                objField.Height = 1;
                objField.Decimal_Point = objCDFElect.getInteger("DECIMAL_POINT");
                objField.STATUS_CODE = objCDFElect.getValue("STATUS_CODE");
                // Compulsory is the inverse of COLUMN_NULLABLE, so a nullable column yields an
                // optional field.
                objField.Compulsory = ! objCDFElect.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is resolved through the screen's captions. Otherwise the
                // row's CDF_NAME01 text is used as is.
                if (objCDFElect.getValue("LABEL_ID") != "") {
                    objField.Caption = _Captions.Caption(UID_CODE, objCDFElect.getValue("LABEL_ID"));
                } else {
                    objField.Caption = objCDFElect.getValue("CDF_NAME01");
                }
                objField.COLSPAN = 1;
                objField.ROWSPAN = 1;
                // Index comes from ORDINAL, which shares the number space of the fixed fields'
                // 102000 to 125000 indices.
                objField.Index = objCDFElect.getInteger("ORDINAL");
                objField.NEW_LINE = true;
                objField.NEW_CELL = true;
                objField.LINE_REVEAL = false;
                _ZZCDFElect.Add(objField);

                oXForm.AddObject(objField);
            }

            // When the right is missing, none of these captions join the form, though getValue
            // still sets their Text. Odd-numbered codes, the right, and the audit dates start new
            // lines, so the others pair with the line before.
            if (_DocsPermission.AccessRight("UID08032B", ZZLOGON_ID, "SECURITY_CODE")) {
                objTMRDTLM_USECURITY_CODE1.NEW_LINE = true;
                objTMRDTLM_USECURITY_CODE1.Name = "Txt_TMRDTLM_USECURITY_CODE1";
                objTMRDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objTMRDTLM_USECURITY_CODE1);
                objTMRDTLM_USECURITY_CODE2.Name = "Txt_TMRDTLM_USECURITY_CODE2";
                objTMRDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objTMRDTLM_USECURITY_CODE2);
                objTMRDTLM_USECURITY_CODE3.NEW_LINE = true;
                objTMRDTLM_USECURITY_CODE3.Name = "Txt_TMRDTLM_USECURITY_CODE3";
                objTMRDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objTMRDTLM_USECURITY_CODE3);
                objTMRDTLM_USECURITY_CODE4.Name = "Txt_TMRDTLM_USECURITY_CODE4";
                objTMRDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objTMRDTLM_USECURITY_CODE4);
                objTMRDTLM_USECURITY_CODE5.NEW_LINE = true;
                objTMRDTLM_USECURITY_CODE5.Name = "Txt_TMRDTLM_USECURITY_CODE5";
                objTMRDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objTMRDTLM_USECURITY_CODE5);
                objTMRDTLM_USECURITY_CODE6.Name = "Txt_TMRDTLM_USECURITY_CODE6";
                objTMRDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objTMRDTLM_USECURITY_CODE6);
                objTMRDTLM_USECURITY_RIGHT.NEW_LINE = true;
                objTMRDTLM_USECURITY_RIGHT.Name = "Txt_TMRDTLM_USECURITY_RIGHT";
                objTMRDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objTMRDTLM_USECURITY_RIGHT);
                // The stage caption stays on the same line as the right. Its Text is set in Render
                // from ZZVIEW_STAGEU_CODE.
                objTMRDTLM_USTAGE_CODE.NEW_LINE = false;
                objTMRDTLM_USTAGE_CODE.Name = "Txt_TMRDTLM_USTAGE_CODE";
                objTMRDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objTMRDTLM_USTAGE_CODE);
                objTMRDTLM_UZADD_DATE.NEW_LINE = true;
                objTMRDTLM_UZADD_DATE.Name = "Txt_TMRDTLM_UZADD_DATE";
                objTMRDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objTMRDTLM_UZADD_DATE);
                objTMRDTLM_UZADD_USER.Name = "Txt_TMRDTLM_UZADD_USER";
                objTMRDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objTMRDTLM_UZADD_USER);
                objTMRDTLM_UZCHG_DATE.NEW_LINE = true;
                objTMRDTLM_UZCHG_DATE.Name = "Txt_TMRDTLM_UZCHG_DATE";
                objTMRDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objTMRDTLM_UZCHG_DATE);
                objTMRDTLM_UZCHG_USER.Name = "Txt_TMRDTLM_UZCHG_USER";
                objTMRDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objTMRDTLM_UZCHG_USER);
            }


            // Added with AddObject rather than AuthObject, so it is present whether or not the
            // access right was granted.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);


            // Added with AuthObject outside the permission check, carrying the fixed screen code
            // as its text.
            objTMRDTLM_XUID_CODE.NEW_LINE = true;
            objTMRDTLM_XUID_CODE.Name = "Txt_TMRDTLM_XUID_CODE";
            objTMRDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objTMRDTLM_XUID_CODE.Text = "UID08032B";



            oXForm.AuthObject(objTMRDTLM_XUID_CODE);

            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");

            // Dependencies are processed only after every field, including custom fields, is on
            // the form. The form is then handed to the window.
            objDepend.Process();

            oXForm.AddXDepend(objDepend.Depends);
            oWindow.AddWebForm(oXForm);
            
            

            // The grid's edition and settings must be assigned before its own OnInit call below.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            

            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID08032B";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            // The grid is initialised with the context here. It joins the window only if USQL_CODE
            // is still non-empty afterwards.
            _WebCellsPanel.OnInit(objHttpContext);

            _WebCellsPanel.WxfLook_Up = true;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }


            // Runs last because the window must already hold the panels, lookup, form and grid
            // when it initialises.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Must follow OnInit, since it relies on Trans, the grid and the window built there. It
        /// sets toolbars and view codes, filters the grid to the parent's TM_NO plus any quick
        /// search, runs the grid query, and renders the window.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter) {
            // Exposes the grid's VIEW_STATUS and the current stage to other panels through the
            // shared store before rendering.
            objWebPanels.setValue("UID08032B", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID08032B", "stage"] = ZZVIEW_STAGEU_CODE;

            // The BASIC toolbar is computed from the entity's DATA_STATUS_CODE. Its buttons
            // replace objWebBTNS and are what reach the window.
            dbToolbar objdbToolbar = new dbToolbar();
            objdbToolbar.BTNS_CODE = "BASIC;";

            objdbToolbar.UID_CODE = UID_CODE;
            objdbToolbar.Trans = Trans;
            objdbToolbar.DATA_STATUS_CODE = _UID08032BEntity.DATA_STATUS_CODE;
            objdbToolbar.Process();
            objWebBTNS = objdbToolbar.XWebBTNS;


            ZZBTNS objBTNS = new ZZBTNS();
            objBTNS.BTNS_CODE = "UID08032B_FUNS;Basic_VFS";


            objBTNS.UID_CODE = UID_CODE;
            objBTNS.BTN_CLASS_CODE = "FUNS";
            objBTNS.Trans = Trans;
            objBTNS.DATA_STATUS_CODE = _UID08032BEntity.DATA_STATUS_CODE;
            objBTNS.Process();
            if (objBTNS.BTNS != null)
            {
            }


            objBTNS = new ZZBTNS();
            objBTNS.BTNS_CODE = "ADVANCE;UID08032B";
            
            objBTNS.UID_CODE = UID_CODE;
            objBTNS.BTN_CLASS_CODE = "PRINT";
            objBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objBTNS.Trans = Trans;
            objBTNS.DATA_STATUS_CODE = _UID08032BEntity.DATA_STATUS_CODE;
            objBTNS.Process();
            if (objBTNS.BTNS != null)
            {
            }


            oWindow.AddToolBar(objWebBTNS);

            // The stage caption shows the stage code carried over from the status bag.
            objTMRDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            // Writing the view codes back lets OnInit restore them on the next request from the
            // same status bag.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;

            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The entity's PK_DATA becomes the grid's pointer value.
            _WebCellsPanel.Pointer_Value = _UID08032BEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "") {
                // Restricts rows to the TM_NO that another panel stored under UID08032A/XTM_NO.
                _WebCellsPanel.AddSimpleWhereClause("TMRDTLM", "TM_NO", objWebPanels["UID08032A", "XTM_NO"]);

                // A quick search applies only when both a column choice and search text are
                // present. If either is empty, only the TM_NO filter is used.
                if (_WebOption.Text != "" && _WebLookup.Text != "") {
                    String objUsqlWhere = "";

                    // Builds a semicolon-led list of the ten searchable columns, such as
                    // ";TMRDTLM.TM_NO;TMRDTLM.TM_DT;...", matching the option entries added in
                    // OnInit.
                    objUsqlWhere += ";TMRDTLM.TM_NO";
                    objUsqlWhere += ";TMRDTLM.TM_DT";
                    objUsqlWhere += ";TMRDTLM.ITEM_NO";
                    objUsqlWhere += ";TMRDTLM.UOM_CODE";
                    objUsqlWhere += ";TMRDTLM.TRANS_UDFX1";
                    objUsqlWhere += ";TMRDTLM.TRANS_UDFN1";
                    objUsqlWhere += ";TMRDTLM.TRANS_UDFX3";
                    objUsqlWhere += ";TMRDTLM.TRANS_UDFX4";
                    objUsqlWhere += ";TMRDTLM.REFX_NO";
                    objUsqlWhere += ";TMRDTLM.TRANS_RMK";

                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);

                    // Text containing a semicolon is passed on as a ready-made column list for
                    // any-column search. The ZZLOOKUP_ANY_COLUMN entry is expanded to the built
                    // list. Any other value is one column, so TMRDTLM.ITEM_NO with text A1 becomes
                    // an unnamed clause on that column.
                    if (_WebOption.Text.IndexOf(";") >= 0 )
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN" ){
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", objUsqlWhere , _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }

            // The grid query runs only after all where clauses and the pointer value are set.
            _WebCellsPanel.Process();


            // The window receives the status bag that now carries the updated view codes.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID08032B";
            oWindow.Template = "";

            oWindow.Trans = Trans;
            // Shares this instance's Exceptions list with the window for rendering.
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }


        #region Properties
        /// <summary>
        /// Replacing the entity changes what getValue displays and what Render uses for
        /// DATA_STATUS_CODE and PK_DATA.
        /// </summary>
        public UID08032BE Entity
        {
            get { return _UID08032BEntity; }
            set { _UID08032BEntity = value;  }
        }

        /// <summary>
        /// Reads and writes the lookup's Text directly. Setting it before Render supplies the
        /// quick-search text.
        /// </summary>
        public string ZZLookup {
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }

        /// <summary>
        /// Holds the selected quick-search column. It is a table.column key, ZZLOOKUP_ANY_COLUMN,
        /// or a semicolon list, and Render branches on which one it is.
        /// </summary>
        public string ZZWebOption {
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }

        /// <summary>
        /// A value set before OnInit is replaced by dbTab's panels there.
        /// </summary>
        public Ixlelin.Framework.UI.WebPanels ZZPanels {
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }

        public string DbName {
            get { return _DbName; }
            set { _DbName = value; }
        }

        /// <summary>
        /// Overwritten in OnInit from the status bag's ZZLiveBlock entry.
        /// </summary>
        public string ZZLiveBlock {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        /// <summary>
        /// Set in OnInit from the live block's LOGON_ID and used for the SECURITY_CODE access
        /// check.
        /// </summary>
        public string ZZLOGON_ID { 
             get {return _ZZLOGON_ID; } 
            set { _ZZLOGON_ID = value; }
        }


        public string ZZEventOpts {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }

        /// <summary>
        /// Loaded from the status bag in OnInit and written back to it in Render.
        /// </summary>
        public string ZZVIEW_STATUS_CODE {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        public string ZZVIEW_STAGEU_CODE {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

        public string ZZEventStatus {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }

        public string ZZEventStage {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }

        public string ZZEventArgs {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        public string LOGON_LANG { 
             get {return _LOGON_LANG; } 
            set { _LOGON_LANG = value; }
        }

        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        public string DATA_STATUS_CODE {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        #endregion Properties
    }
}
