/*
 * Builds and renders one data-entry screen for a UID02807AE record: a form of fixed and
 * custom-defined fields, a search lookup, a paged grid and a toolbar, all hosted on one Window.
 * OnInit has to run first. It starts _STATUS_DATA from the HttpContext, creates the shared
 * StreamContext Trans, configures every control and registers the form, lookup and grid on
 * oWindow. setValue copies control text into the entity, and getValue copies the entity back into
 * the controls and a panel value. Render builds buttons, pushes view status and stage into the
 * window and grid, applies any lookup filter and writes the window's HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Field initialisers create every control and helper up front, so OnInit only configures and
	/// registers them. The entity instance lives until it is replaced through the Entity property.
	/// </summary>
	public class UID02807AV
	{
        /// <summary>
        /// Source tag passed to every ZZTrace call in this class.
        /// </summary>
        const string ZFILE_NAME = "UID02807AV";
        /// <summary>
        /// Handed to the grid as its ZZMUKI_EDITION in OnInit.
        /// </summary>
        const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Shared record: setValue fills it, getValue reads it, and Render takes its
        /// DATA_STATUS_CODE and PK_DATA for the buttons and the grid pointer.
        /// </summary>
        UID02807AE _UID02807AEntity = new UID02807AE();
        /// <summary>
        /// Handed to oWindow in Render just before it renders.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        /// <summary>
        /// Null until OnInit creates it. Converter, captions, lookup, form helpers, buttons and
        /// grid all receive this same instance.
        /// </summary>
        StreamContext Trans;
        XForm oXForm;
		/// <summary>
		/// Replaced in OnInit by the panels built by dbTab. The ZZPanels setter can replace it
		/// again.
		/// </summary>
		WebPanels objWebPanels = new WebPanels();
        XEventArgs objXEventArgs = new XEventArgs();
        ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Per-request status values read and written by string key. OnInit must call its OnInit
        /// before any indexer access.
        /// </summary>
        XStatus _STATUS_DATA = new XStatus();
        WebLookup _WebLookup = new WebLookup();
        WebOption _WebOption = new WebOption();
        Window oWindow = new Window();
        WebBTNS objWebBTNS = new WebBTNS();

        WebCellsPanel _WebCellsPanel = new WebCellsPanel();

        string _ATVT_CODE = "";
        string UID_CODE = "UID02807A";
        string _DbName = "";
        /// <summary>
        /// Exposed only through DATA_STATUS_CODE. Render passes the entity's DATA_STATUS_CODE to
        /// the button builders, not this field.
        /// </summary>
        string _DATA_STATUS_CODE = "NONE";
        string _LOGON_LANG = "";
        string _ZZLiveBlock = "";
        string _ZZEventOpts = "";
        string _ZZVIEW_STATUS_CODE = "";
        string _ZZVIEW_STAGEU_CODE = "";
        string _ZZEventStatus = "";
        string _ZZEventStage = "";
        string _ZZEventArgs = "";
        string _ZZLOGON_ID = "";

        XConvert _Convert = new XConvert();
        ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// Controls created for each custom-defined field in OnInit, in the order ZZCDF returns
        /// them.
        /// </summary>
        List<AComponent> _ZZCDFElect = new List<AComponent>();

        /// <summary>
        /// Reads each control through XConvert into the entity. MO_NO first takes the text box
        /// value. On a request whose IsPostBack status is empty, a non-empty lnk_MORHDTM_MO_NO
        /// request value replaces it. Example: box "", request value "M1" gives MO_NO "M1". On a
        /// postback the box value is kept. Needs OnInit first, because _STATUS_DATA is only started
        /// there.
        /// </summary>
        public void setValue()
        {
            _UID02807AEntity.MO_NO = this._Convert.ToString(this.objMORHDTM_MO_NO.Text);
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_MORHDTM_MO_NO") != "")
                    _UID02807AEntity.MO_NO = ZZGeneral.XRequest("lnk_MORHDTM_MO_NO");
            }
            // ODTP_XREV is numeric, so it goes through ToInt rather than ToString.
            _UID02807AEntity.ODTP_XREV = this._Convert.ToInt(this.objMORHDTM_ODTP_XREV.Text);
            _UID02807AEntity.ODTP_STATUS = this._Convert.ToString(this.objMORHDTM_ODTP_STATUS.Text);
            _UID02807AEntity.ODTP_CODE = this._Convert.ToString(this.objMORHDTM_ODTP_CODE.Text);
            _UID02807AEntity.COMP_CODE = this._Convert.ToString(this.objMORHDTM_COMP_CODE.Text);
            _UID02807AEntity.MO_ODTP_RMKS = this._Convert.ToString(this.objMORHDTM_MO_ODTP_RMKS.Text);
        }
        /// <summary>
        /// Inverse of setValue, plus the read-only captions. The key fields pass through XConvert.
        /// The security and audit captions receive the entity strings as they are.
        /// </summary>
        public void getValue()
        {
            // Also stores MO_NO as panel value XMO_NO under UID02807A, so the panels carry the
            // current key alongside the form.
            this.objWebPanels["UID02807A", "XMO_NO"] = this._Convert.ToString(_UID02807AEntity.MO_NO);
            this.objMORHDTM_MO_NO.Text = this._Convert.ToString(_UID02807AEntity.MO_NO);
            this.objMORHDTM_ODTP_XREV.Text = this._Convert.ToString(_UID02807AEntity.ODTP_XREV);
            this.objMORHDTM_ODTP_STATUS.Text = this._Convert.ToString(_UID02807AEntity.ODTP_STATUS);
            this.objMORHDTM_ODTP_CODE.Text = this._Convert.ToString(_UID02807AEntity.ODTP_CODE);
            this.objMORHDTM_COMP_CODE.Text = this._Convert.ToString(_UID02807AEntity.COMP_CODE);
            this.objMORHDTM_MO_ODTP_RMKS.Text = this._Convert.ToString(_UID02807AEntity.MO_ODTP_RMKS);
            // These captions are filled even when the user lacks SECURITY_CODE access. They are
            // only placed on the form when OnInit's permission check passes.
            this.objMORHDTM_USECURITY_CODE1.Text = _UID02807AEntity.USECURITY_CODE1;
            this.objMORHDTM_USECURITY_CODE2.Text = _UID02807AEntity.USECURITY_CODE2;
            this.objMORHDTM_USECURITY_CODE3.Text = _UID02807AEntity.USECURITY_CODE3;
            this.objMORHDTM_USECURITY_CODE4.Text = _UID02807AEntity.USECURITY_CODE4;
            this.objMORHDTM_USECURITY_CODE5.Text = _UID02807AEntity.USECURITY_CODE5;
            this.objMORHDTM_USECURITY_CODE6.Text = _UID02807AEntity.USECURITY_CODE6;
            this.objMORHDTM_USECURITY_RIGHT.Text = _UID02807AEntity.USECURITY_RIGHT.ToString();
            this.objMORHDTM_UZADD_DATE.Text = _UID02807AEntity.UZADD_DATE;
            this.objMORHDTM_UZADD_USER.Text = _UID02807AEntity.UZADD_USER;
            this.objMORHDTM_UZCHG_DATE.Text = _UID02807AEntity.UZCHG_DATE;
            this.objMORHDTM_UZCHG_USER.Text = _UID02807AEntity.UZCHG_USER;
        }
        /// <summary>
        /// Form controls. Names, lengths, captions and layout are set in OnInit, and the Txt_ names
        /// are what the client-side RefreshData calls refer to.
        /// </summary>
        WebTextBox objMORHDTM_MO_NO = new WebTextBox();
        WebCaption objMORHDTM_USECURITY_CODE1 = new WebCaption();
        WebCaption objMORHDTM_USECURITY_CODE2 = new WebCaption();
        WebCaption objMORHDTM_USECURITY_CODE3 = new WebCaption();
        WebCaption objMORHDTM_USECURITY_CODE4 = new WebCaption();
        WebCaption objMORHDTM_USECURITY_CODE5 = new WebCaption();
        WebCaption objMORHDTM_USECURITY_CODE6 = new WebCaption();
        WebDigitBox objMORHDTM_ODTP_XREV = new WebDigitBox();
        WebCaption objMORHDTM_UZADD_DATE = new WebCaption();
        WebCaption objMORHDTM_UZADD_USER = new WebCaption();
        WebCaption objMORHDTM_UZCHG_DATE = new WebCaption();
        WebCaption objMORHDTM_UZCHG_USER = new WebCaption();
        WebCaption objMORHDTM_USECURITY_RIGHT = new WebCaption();
        /// <summary>
        /// Its text comes from ZZVIEW_STAGEU_CODE in Render, not from the entity.
        /// </summary>
        WebCaption objMORHDTM_USTAGE_CODE = new WebCaption();

        WebTextBox objMORHDTM_ODTP_STATUS = new WebTextBox();
        WebTextBox objMORHDTM_ODTP_CODE = new WebTextBox();
        /// <summary>
        /// Pickers attached to the code text boxes in OnInit through their Browser property.
        /// </summary>
        WebBrowser objMORHDTM_ODTP_CODEBrw = new WebBrowser();
        WebTextBox objMORHDTM_COMP_CODE = new WebTextBox();
        WebBrowser objMORHDTM_COMP_CODEBrw = new WebBrowser();
        WebMemoBox objMORHDTM_MO_ODTP_RMKS = new WebMemoBox();
        WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        WebCaption objMORHDTM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Order matters here. Status data comes first, then Trans on DbName, the live-block user
        /// and language, and the tab panels. After those come captions, lookup, fixed fields,
        /// custom fields, permission-gated captions, dependencies and the grid. oWindow.OnInit runs
        /// last, after everything is added to the window.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
			UID_CODE = "UID02807A";
            // The same database name feeds Trans, captions, the lookup, the form and the grid.
            DbName = ZZGeneral.DbName();
            _STATUS_DATA.OnInit(objHttpContext);
            // Writes this screen's UID and query codes into the status data before the other
            // status values are read back.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02807A";
            this.ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            this.ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            this.LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            this.ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            this.ZZEventStage = _STATUS_DATA["ZZEventStage"];
            this.ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            this.ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            this.ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // Created only after DbName is set. Every helper below receives this instance.
            this.Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            
            // Process-wide instance from getInstance. DbName is set before the logon id is read
            // from the entry keyed by ZZLiveBlock.
            XLiveManagement objXLive = XLiveManagement.getInstance();
            objXLive.DbName = DbName;
            this.ZZLOGON_ID = objXLive[ZZLiveBlock].getValue("LOGON_ID");
            // Language from the request status wins. The live-block value is used only when the
            // status gives an empty string.
            if (this.LOGON_LANG == "")
            {
                this.LOGON_LANG = objXLive[ZZLiveBlock].getValue("LOGON_LANG");
            }
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = this.Trans;
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;

            // dbTab builds the panels for this UID. They replace objWebPanels and are attached to
            // the window, which also gets Trans, live block and language.
            dbTab _TabManagement = new dbTab();
            _TabManagement.UID_CODE = UID_CODE;
            _TabManagement.Trans = Trans;
            _TabManagement.Create();
            this.objWebPanels = _TabManagement.Panels;
            this.oWindow.AddPanels(this.objWebPanels);
            this.oWindow.Trans = this.Trans;
            this.oWindow.ZZLiveBlock = ZZLiveBlock;
            this.oWindow.LOGON_LANG = LOGON_LANG;
            ZZSetting _ZZSetting = new ZZSetting();
            _ZZSetting.Trans = Trans;
            // Captions are loaded here, before any Caption call below uses them.
            _Captions.LoadCaption();

            // Search column list. It starts in VIEW status. If the ZZLOOKUP_ANY_COLUMN setting
            // (second argument YES) is true, an any-column entry goes first and the option's
            // status and stage become HIDDEN.
            this._WebOption.Name = "Txt_Quick_Field";
            this._WebOption.STATUS_CODE = "VIEW";
            this._WebOption.VIEW_STATUS_CODE = "VIEW";
            bool BooAny = _ZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (BooAny)
            {
                this._WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                this._WebOption.STATUS_CODE = "HIDDEN";
                this._WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Option values are table.column names. Render passes the selected one straight to the
            // grid's where clause.
            this._WebOption.Add("MORHDTM.MO_NO", _Captions.Caption(UID_CODE, "lbl_MO_NO"));
            this._WebOption.Add("MORHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
            this._WebOption.Add("MORHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
            this._WebOption.Add("MORHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
            this._WebOption.Add("MORHDTM.MO_ODTP_RMKS", _Captions.Caption(UID_CODE, "lbl_MO_ODTP_RMKS"));
            // The lookup uses query code QDD02807A and reads its column list from _WebOption. It
            // is added to the window here.
            this._WebLookup.UGET_CODE = "QDD02807A";
            this._WebLookup.Trans = Trans;
            this._WebLookup.DbName = DbName;
            this._WebLookup.XWebOption = _WebOption;
            this.oWindow.AddLookUp(_WebLookup);
            XOption _xOption = new XOption();
            _xOption.UID_CODE = UID_CODE;
            _xOption.Trans = this.Trans;
            // Dependencies are processed only near the end of OnInit, after all controls are on
            // the form.
            XDepend _XDepend = new XDepend();
            _XDepend.UID_CODE = UID_CODE;
            _XDepend.Trans = Trans;

            ZZCDF _ZZCDF = new ZZCDF();
            _ZZCDF.UID_CODE = UID_CODE;
            _ZZCDF.Trans = Trans;

            // Fixed fields are added in order with Index 102000 to 107000. NEW_LINE true starts a
            // new row and false continues it. MO_NO and ODTP_XREV share one row, then ODTP_STATUS
            // on its own, then ODTP_CODE with COMP_CODE, then the remarks.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            this.oXForm.DbName = this.DbName;
            this.objMORHDTM_MO_NO.Name = "Txt_MORHDTM_MO_NO";
            this.objMORHDTM_MO_NO.OnBlurEvents = "";
            this.objMORHDTM_MO_NO.Length = 12;
            this.objMORHDTM_MO_NO.Height = 0;
            this.objMORHDTM_MO_NO.Decimal_Point = 0;
            this.objMORHDTM_MO_NO.STATUS_CODE = "";
            this.objMORHDTM_MO_NO.Compulsory = false;
            this.objMORHDTM_MO_NO.Caption = _Captions.Caption(UID_CODE, "lbl_MO_NO");
            this.objMORHDTM_MO_NO.COLSPAN = 1;
            this.objMORHDTM_MO_NO.ROWSPAN = 1;
            this.objMORHDTM_MO_NO.Index = 102000;
            this.objMORHDTM_MO_NO.NEW_LINE = true;
            this.objMORHDTM_MO_NO.NEW_CELL = true;
            this.objMORHDTM_MO_NO.LINE_REVEAL = false;
            this.oXForm.AddObject(this.objMORHDTM_MO_NO);
            this.objMORHDTM_ODTP_XREV.Name = "Txt_MORHDTM_ODTP_XREV";
            this.objMORHDTM_ODTP_XREV.OnBlurEvents = "";
            this.objMORHDTM_ODTP_XREV.Length = 10;
            this.objMORHDTM_ODTP_XREV.Height = 0;
            this.objMORHDTM_ODTP_XREV.Decimal_Point = 0;
            this.objMORHDTM_ODTP_XREV.STATUS_CODE = "";
            this.objMORHDTM_ODTP_XREV.Compulsory = false;
            this.objMORHDTM_ODTP_XREV.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_XREV");
            this.objMORHDTM_ODTP_XREV.COLSPAN = 1;
            this.objMORHDTM_ODTP_XREV.ROWSPAN = 1;
            this.objMORHDTM_ODTP_XREV.Index = 103000;
            this.objMORHDTM_ODTP_XREV.NEW_LINE = false;
            this.objMORHDTM_ODTP_XREV.NEW_CELL = true;
            this.objMORHDTM_ODTP_XREV.LINE_REVEAL = false;
            this.oXForm.AddObject(this.objMORHDTM_ODTP_XREV);
            this.objMORHDTM_ODTP_STATUS.Name = "Txt_MORHDTM_ODTP_STATUS";
            this.objMORHDTM_ODTP_STATUS.OnBlurEvents = "";
            this.objMORHDTM_ODTP_STATUS.Length = 8;
            this.objMORHDTM_ODTP_STATUS.Height = 0;
            this.objMORHDTM_ODTP_STATUS.Decimal_Point = 0;
            this.objMORHDTM_ODTP_STATUS.STATUS_CODE = "";
            this.objMORHDTM_ODTP_STATUS.Compulsory = false;
            this.objMORHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
            this.objMORHDTM_ODTP_STATUS.COLSPAN = 1;
            this.objMORHDTM_ODTP_STATUS.ROWSPAN = 1;
            this.objMORHDTM_ODTP_STATUS.Index = 104000;
            this.objMORHDTM_ODTP_STATUS.NEW_LINE = false;
            this.objMORHDTM_ODTP_STATUS.NEW_CELL = true;
            this.objMORHDTM_ODTP_STATUS.LINE_REVEAL = false;
            this.oXForm.AddObject(this.objMORHDTM_ODTP_STATUS);
            // Compulsory and limited to ADDNEW status. The empty OnBlurEvents set here is replaced
            // after the browser is attached below.
            this.objMORHDTM_ODTP_CODE.Name = "Txt_MORHDTM_ODTP_CODE";
            this.objMORHDTM_ODTP_CODE.OnBlurEvents = "";
            this.objMORHDTM_ODTP_CODE.Length = 8;
            this.objMORHDTM_ODTP_CODE.Height = 0;
            this.objMORHDTM_ODTP_CODE.Decimal_Point = 0;
            this.objMORHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
            this.objMORHDTM_ODTP_CODE.Compulsory = true;
            this.objMORHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
            this.objMORHDTM_ODTP_CODE.COLSPAN = 1;
            this.objMORHDTM_ODTP_CODE.ROWSPAN = 1;
            this.objMORHDTM_ODTP_CODE.Index = 105000;
            this.objMORHDTM_ODTP_CODE.NEW_LINE = true;
            this.objMORHDTM_ODTP_CODE.NEW_CELL = true;
            this.objMORHDTM_ODTP_CODE.LINE_REVEAL = false;
            this.oXForm.AddObject(this.objMORHDTM_ODTP_CODE);
            // The browser and the text box share UGET_CODE BXD20061A. On blur the client calls
            // RefreshData with that code, XREF and the box's own Name. Renaming the control means
            // changing that script string as well.
            this.objMORHDTM_ODTP_CODE.Browser = this.objMORHDTM_ODTP_CODEBrw;
            this.objMORHDTM_ODTP_CODEBrw.UGET_CODE = "BXD20061A";
            this.objMORHDTM_ODTP_CODEBrw.Data_Viewer = "";
            this.objMORHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
            this.objMORHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20061A','XREF','Txt_MORHDTM_ODTP_CODE');";
            this.objMORHDTM_ODTP_CODE.UGET_CODE = "BXD20061A";
            this.objMORHDTM_COMP_CODE.Name = "Txt_MORHDTM_COMP_CODE";
            this.objMORHDTM_COMP_CODE.OnBlurEvents = "";
            this.objMORHDTM_COMP_CODE.Length = 8;
            this.objMORHDTM_COMP_CODE.Height = 0;
            this.objMORHDTM_COMP_CODE.Decimal_Point = 0;
            this.objMORHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
            this.objMORHDTM_COMP_CODE.Compulsory = true;
            this.objMORHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
            this.objMORHDTM_COMP_CODE.COLSPAN = 1;
            this.objMORHDTM_COMP_CODE.ROWSPAN = 1;
            this.objMORHDTM_COMP_CODE.Index = 106000;
            this.objMORHDTM_COMP_CODE.NEW_LINE = false;
            this.objMORHDTM_COMP_CODE.NEW_CELL = true;
            this.objMORHDTM_COMP_CODE.LINE_REVEAL = false;
            this.oXForm.AddObject(this.objMORHDTM_COMP_CODE);
            // Same picker wiring as ODTP_CODE, with code COMP_CODE and active field
            // ZNCOMPTM.COMP_CODE. The third RefreshData argument must match Txt_MORHDTM_COMP_CODE.
            this.objMORHDTM_COMP_CODE.Browser = this.objMORHDTM_COMP_CODEBrw;
            this.objMORHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
            this.objMORHDTM_COMP_CODEBrw.Data_Viewer = "";
            this.objMORHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
            this.objMORHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_MORHDTM_COMP_CODE');";
            this.objMORHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";
            // The remarks memo is editable in both ADDNEW and UPDATE (comma-separated status
            // list). It spans 4 columns on its own row.
            this.objMORHDTM_MO_ODTP_RMKS.Name = "Txt_MORHDTM_MO_ODTP_RMKS";
            this.objMORHDTM_MO_ODTP_RMKS.OnBlurEvents = "";
            this.objMORHDTM_MO_ODTP_RMKS.Length = 80;
            this.objMORHDTM_MO_ODTP_RMKS.Height = 0;
            this.objMORHDTM_MO_ODTP_RMKS.Decimal_Point = 0;
            this.objMORHDTM_MO_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            this.objMORHDTM_MO_ODTP_RMKS.Compulsory = false;
            this.objMORHDTM_MO_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_MO_ODTP_RMKS");
            this.objMORHDTM_MO_ODTP_RMKS.COLSPAN = 4;
            this.objMORHDTM_MO_ODTP_RMKS.ROWSPAN = 1;
            this.objMORHDTM_MO_ODTP_RMKS.Index = 107000;
            this.objMORHDTM_MO_ODTP_RMKS.NEW_LINE = true;
            this.objMORHDTM_MO_ODTP_RMKS.NEW_CELL = true;
            this.objMORHDTM_MO_ODTP_RMKS.LINE_REVEAL = false;
            this.oXForm.AddObject(this.objMORHDTM_MO_ODTP_RMKS);

            // Each custom definition row becomes one control. CDF_TP_CODE D gives a date box, L a
            // check box, N a float box, and any other value a text box. Example: CDF_CODE AB of
            // type N becomes a WebFloatBox named Txt_CDF_AB. Its Index comes from ORDINAL, and it
            // is compulsory exactly when COLUMN_NULLABLE is false.
            _ZZCDF.Process();
            foreach (VContexts objVCDF in _ZZCDF.ZZCDFS)
            {
                AComponent _AObject;
                if (objVCDF.getValue("CDF_TP_CODE") == "D")
                {
                    _AObject = new WebDateBox();
                }
                else if (objVCDF.getValue("CDF_TP_CODE") == "L")
                {
                    _AObject = new WebCheckBox();
                }
                else if (objVCDF.getValue("CDF_TP_CODE") == "N")
                {
                    _AObject = new WebFloatBox();
                }
                else
                {
                    _AObject = new WebTextBox();
                }
                _AObject.Name = "Txt_CDF_" + objVCDF.getValue("CDF_CODE");
                _AObject.Length = objVCDF.getInteger("CDF_LENGTH");
                _AObject.Height = 1;
                _AObject.Decimal_Point = objVCDF.getInteger("DECIMAL_POINT");
                _AObject.STATUS_CODE = objVCDF.getValue("STATUS_CODE");
                _AObject.Compulsory = !objVCDF.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is looked up as a caption. Otherwise the raw CDF_NAME01
                // text is shown.
                if (objVCDF.getValue("LABEL_ID") != "")
                {
                    _AObject.Caption = _Captions.Caption(UID_CODE, objVCDF.getValue("LABEL_ID"));
                }
                else
                {
                    _AObject.Caption = objVCDF.getValue("CDF_NAME01");
                }
                _AObject.COLSPAN = 1;
                _AObject.ROWSPAN = 1;
                _AObject.Index = objVCDF.getInteger("ORDINAL");
                _AObject.NEW_LINE = true;
                _AObject.NEW_CELL = true;
                _AObject.LINE_REVEAL = false;
                _ZZCDFElect.Add(_AObject);
                oXForm.AddObject(_AObject);
            }

            // The security, stage and audit captions are placed only when AccessRight grants
            // SECURITY_CODE to the logged-on user. NEW_LINE true on every other caption pairs them
            // per row: codes 1-2, 3-4, 5-6, right with stage, add date with user, change date with
            // user.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                this.objMORHDTM_USECURITY_CODE1.NEW_LINE = true;
                this.objMORHDTM_USECURITY_CODE1.Name = "Txt_MORHDTM_USECURITY_CODE1";
                this.objMORHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_CODE1);
                this.objMORHDTM_USECURITY_CODE2.Name = "Txt_MORHDTM_USECURITY_CODE2";
                this.objMORHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_CODE2);
                this.objMORHDTM_USECURITY_CODE3.NEW_LINE = true;
                this.objMORHDTM_USECURITY_CODE3.Name = "Txt_MORHDTM_USECURITY_CODE3";
                this.objMORHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_CODE3);
                this.objMORHDTM_USECURITY_CODE4.Name = "Txt_MORHDTM_USECURITY_CODE4";
                this.objMORHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_CODE4);
                this.objMORHDTM_USECURITY_CODE5.NEW_LINE = true;
                this.objMORHDTM_USECURITY_CODE5.Name = "Txt_MORHDTM_USECURITY_CODE5";
                this.objMORHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_CODE5);
                this.objMORHDTM_USECURITY_CODE6.Name = "Txt_MORHDTM_USECURITY_CODE6";
                this.objMORHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_CODE6);
                this.objMORHDTM_USECURITY_RIGHT.NEW_LINE = true;
                this.objMORHDTM_USECURITY_RIGHT.Name = "Txt_MORHDTM_USECURITY_RIGHT";
                this.objMORHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                this.oXForm.AuthObject(this.objMORHDTM_USECURITY_RIGHT);
                this.objMORHDTM_USTAGE_CODE.NEW_LINE = false;
                this.objMORHDTM_USTAGE_CODE.Name = "Txt_MORHDTM_USTAGE_CODE";
                this.objMORHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                this.oXForm.AuthObject(this.objMORHDTM_USTAGE_CODE);
                this.objMORHDTM_UZADD_DATE.NEW_LINE = true;
                this.objMORHDTM_UZADD_DATE.Name = "Txt_MORHDTM_UZADD_DATE";
                this.objMORHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                this.oXForm.AuthObject(this.objMORHDTM_UZADD_DATE);
                this.objMORHDTM_UZADD_USER.Name = "Txt_MORHDTM_UZADD_USER";
                this.objMORHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                this.oXForm.AuthObject(this.objMORHDTM_UZADD_USER);
                this.objMORHDTM_UZCHG_DATE.NEW_LINE = true;
                this.objMORHDTM_UZCHG_DATE.Name = "Txt_MORHDTM_UZCHG_DATE";
                this.objMORHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                this.oXForm.AuthObject(this.objMORHDTM_UZCHG_DATE);
                this.objMORHDTM_UZCHG_USER.Name = "Txt_MORHDTM_UZCHG_USER";
                this.objMORHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                this.oXForm.AuthObject(this.objMORHDTM_UZCHG_USER);
            }

            // Hidden field. Index 102002 falls between MO_NO (102000) and ODTP_XREV (103000).
            this.objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            this.objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            this.objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            this.objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            this.objDATA_VFS_UXDIR_CODE.Index = 102002;
            this.objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            this.oXForm.AddObject(this.objDATA_VFS_UXDIR_CODE);

            // Added through AuthObject outside the permission check, with fixed text UID02807A.
            this.objMORHDTM_XUID_CODE.NEW_LINE = true;
            this.objMORHDTM_XUID_CODE.Name = "Txt_MORHDTM_XUID_CODE";
            this.objMORHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            this.objMORHDTM_XUID_CODE.Text = "UID02807A";
            this.oXForm.AuthObject(this.objMORHDTM_XUID_CODE);
            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");

            // Processed after every control exists, so the dependencies can refer to any of them.
            _XDepend.Process();
            oXForm.AddXDepend(_XDepend.Depends);
            this.oWindow.AddWebForm(oXForm);

            // Grid for query QID02807A, 15 rows per page, in VIEW status. USQL_CODE is set to a
            // non-empty code just above, so the check below adds the grid to the window.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02807A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            // The window is initialised last, once panels, lookup, form and grid are all attached.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }
        /// <summary>
        /// Toolbar buttons are built from the entity's DATA_STATUS_CODE. The view status and stage
        /// are then copied into the stage caption, the status data, the window and the grid. The
        /// grid is filtered and processed, and the window renders with the status data and
        /// exceptions.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // Panel values carry the grid's view status and the current stage for this UID.
            objWebPanels.setValue("UID02807A", "view_status", this._WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02807A", "stage"] = this.ZZVIEW_STAGEU_CODE;
            // Only the BASIC toolbar's XWebBTNS are passed to AddToolBar below.
            dbToolbar objToolbar = new dbToolbar();
            objToolbar.BTNS_CODE = "BASIC;";
            objToolbar.UID_CODE = UID_CODE;
            objToolbar.Trans = Trans;
            objToolbar.DATA_STATUS_CODE = this._UID02807AEntity.DATA_STATUS_CODE;
            objToolbar.Process();
            this.objWebBTNS = objToolbar.XWebBTNS;

            ZZBTNS _Func = new ZZBTNS();
            _Func.BTNS_CODE = "UID02807A_FUNS;Basic_VFS";
            _Func.UID_CODE = UID_CODE;
            _Func.BTN_CLASS_CODE = "FUNS";
            _Func.Trans = Trans;
            _Func.DATA_STATUS_CODE = this._UID02807AEntity.DATA_STATUS_CODE;
            _Func.Process();
            if (_Func.BTNS != null)
            {
            }
            

            ZZBTNS _ZZBTNS = new ZZBTNS();
            _ZZBTNS.BTNS_CODE = "ADVANCE;UID02807A";
            _ZZBTNS.UID_CODE = UID_CODE;
            _ZZBTNS.BTN_CLASS_CODE = "PRINT";
            _ZZBTNS.VIEW_STAGEU_CODE = this.ZZVIEW_STAGEU_CODE;
            _ZZBTNS.Trans = Trans;
            _ZZBTNS.DATA_STATUS_CODE = this._UID02807AEntity.DATA_STATUS_CODE;
            _ZZBTNS.Process();
            if (_ZZBTNS.BTNS != null)
            {
            }

            this.oWindow.AddToolBar(objWebBTNS);
            
            this.objMORHDTM_USTAGE_CODE.Text = this.ZZVIEW_STAGEU_CODE;
            // Written back into the status data so the next request's OnInit reads the same status
            // and stage.
            this._STATUS_DATA["ZZVIEW_STATUS_CODE"] = this.ZZVIEW_STATUS_CODE;
            this._STATUS_DATA["ZZVIEW_STAGEU_CODE"] = this.ZZVIEW_STAGEU_CODE;
            this.oWindow.VIEW_STATUS_CODE = this.ZZVIEW_STATUS_CODE;
            this.oWindow.VIEW_STAGEU_CODE = this.ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = this.Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = this.ZZEventArgs;
            // The grid gets the entity's PK_DATA as its pointer value.
            _WebCellsPanel.Pointer_Value = this._UID02807AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // A filter is applied only when both a column option and lookup text are
                // non-empty. An option containing ";" is used as an any-column list. The
                // ZZLOOKUP_ANY_COLUMN option searches XSearchName,
                // ";MORHDTM.MO_NO;MORHDTM.ODTP_STATUS;…", across all five columns. Any other
                // option filters one column. Example: option MORHDTM.COMP_CODE with text A1 calls
                // AddXWhereClause("", "MORHDTM.COMP_CODE", "A1").
                if (this._WebOption.Text != "" && this._WebLookup.Text != "")
                {
                    string XSearchName = "";
                    XSearchName += ";MORHDTM.MO_NO";
                    XSearchName += ";MORHDTM.ODTP_STATUS";
                    XSearchName += ";MORHDTM.ODTP_CODE";
                    XSearchName += ";MORHDTM.COMP_CODE";
                    XSearchName += ";MORHDTM.MO_ODTP_RMKS";
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    if (this._WebOption.Text.IndexOf(";") >= 0)
                    {
                        this._WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", this._WebOption.Text, this._WebLookup.Text);
                    }
                    else if (this._WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        this._WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", XSearchName, this._WebLookup.Text);
                    }
                    else
                    {
                        this._WebCellsPanel.AddXWhereClause("", this._WebOption.Text, this._WebLookup.Text);
                    }
                }
            }
            // Processed after the where clause is added, so the fetched rows reflect the lookup.
            this._WebCellsPanel.Process();
            
            // The window receives the status data and Exceptions just before writing its HTML.
            oWindow.WindowsStatus = this._STATUS_DATA;
            oWindow.UID_CODE = "UID02807A";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        /// <summary>
        /// Replacing the entity changes what getValue shows and what Render passes to the buttons
        /// and grid.
        /// </summary>
        public UID02807AE Entity { set { this._UID02807AEntity = value; } get { return this._UID02807AEntity; } }
        /// <summary>
        /// Search text read by Render to build the grid filter.
        /// </summary>
        public string ZZLookup
        {
            set { _WebLookup.Text = value; }
            get { return _WebLookup.Text; }
        }
        /// <summary>
        /// Selected search column or column list. Render compares it with ZZLOOKUP_ANY_COLUMN and
        /// checks it for ";".
        /// </summary>
        public string ZZWebOption
        {
            set { _WebOption.Text = value; }
            get { return _WebOption.Text; }
        }
        /// <summary>
        /// OnInit overwrites this with the dbTab panels, so setting it before OnInit has no lasting
        /// effect.
        /// </summary>
        public WebPanels ZZPanels { get { return objWebPanels; } set { objWebPanels = value; } }
        public string DbName { get { return _DbName; } set { _DbName = value; } }
        public string ZZLiveBlock { get { return _ZZLiveBlock; } set { _ZZLiveBlock = value; } }
        public string ZZLOGON_ID { get { return _ZZLOGON_ID; } set { _ZZLOGON_ID = value; } }
        public string ZZEventOpts { get { return _ZZEventOpts; } set { _ZZEventOpts = value; } }
        public string ZZVIEW_STATUS_CODE { get { return _ZZVIEW_STATUS_CODE; } set { _ZZVIEW_STATUS_CODE = value; } }
        /// <summary>
        /// Set from status data in OnInit. Render copies it to the window, the grid, the stage
        /// caption and back into the status data.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE { get { return _ZZVIEW_STAGEU_CODE; } set { _ZZVIEW_STAGEU_CODE = value; } }
        public string ZZEventStatus { get { return _ZZEventStatus; } set { _ZZEventStatus = value; } }
        public string ZZEventStage { get { return _ZZEventStage; } set { _ZZEventStage = value; } }
        public string ZZEventArgs { get { return _ZZEventArgs; } set { _ZZEventArgs = value; } }
        public string LOGON_LANG { get { return _LOGON_LANG; } set { _LOGON_LANG = value; } }
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
    }
}
