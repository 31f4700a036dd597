/*
 * Drives the UID02807A screen for one request by connecting the view UID02807AV, the model
 * UID02807AM and a database StreamContext. OnInit loads the view from the HttpContext and copies
 * its DbName, event arguments and status into the base class. Process opens a writable
 * transaction, gives it to the model, runs base.Process, rolls back on exceptions and always
 * closes. Each On* handler sends the view's entity to one model call. If the result is accepted,
 * it stores the result and copies ZZEventStatus and ZZEventStage into the view's status codes;
 * OnDefault, OnUpdate, OnAddNew and OnDelete also commit then. Every handler ends by giving the
 * returned exception list to the view.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Dot.StreamObject.Util;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
// NUKI_ZONE_USING_BEGIN

// NUKI_ZONE_USING_END

namespace Ixlelin.UserPanel
{
    public class UID02807AUI : BaseAction
    {
        /// <summary>
        /// Source tag passed to every ZZTrace call in this class.
        /// </summary>
        private const String ZFILE_NAME = "UID02807AC";
        private const String IXLELIN_EDITION = "MIN";
        /// <summary>
        /// One instance lives as long as this object, so UDEF_CODE, Data entries and other values
        /// set by OnRetrieve or OnUserDef remain for any later call on the same object.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();  // For CRUD Event
        private UID02807AM _UID02807AM = new UID02807AM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();
        private UID02807AV _UID02807AV = new UID02807AV();
        // NUKI_ZONE_GLOBLE_BEGIN

        // NUKI_ZONE_GLOBLE_END

        public UID02807AUI()
        {
        }

        /// <summary>
        /// cDefined_Code decides how the key and lookup settings are prepared. LOOKUP builds a
        /// search, PICKUP takes the key from encoded event options and ACTIVETAB restores saved
        /// panel state. Any other code, such as the "NEXT" sent by OnDelete, reaches Retrieves with
        /// only UDEF_CODE set and the view's entity as it is. Nothing is committed here.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID02807AE objEntity = _UID02807AV.Entity;
            if (cDefined_Code == "LOOKUP")
            {
                // An empty ZZWebOption searches MO_NO only, ZZLOOKUP_ANY_COLUMN searches the five
                // columns listed below, and any other value is used directly as the column name.
                // In every case the lookup text and option are saved in ZZPanels under UID02807A
                // so ACTIVETAB can restore them.
                if (_UID02807AV.ZZWebOption != "")
                {
                    if (_UID02807AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02807AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02807AV.ZZWebOption;
						_UID02807AV.ZZPanels["UID02807A","lookup"] = _UID02807AV.ZZLookup;
						_UID02807AV.ZZPanels["UID02807A","column"] = _UID02807AV.ZZWebOption;
                    }
                    else
                    {
                        // Each name gets a leading ';', giving
                        // ";MORHDTM.MO_NO;MORHDTM.ODTP_STATUS;MORHDTM.ODTP_CODE;MORHDTM.COMP_CODE;MORHDTM.MO_ODTP_RMKS".
                        string strColumnName = "";
                        strColumnName += ";MORHDTM.MO_NO";
                        strColumnName += ";MORHDTM.ODTP_STATUS";
                        strColumnName += ";MORHDTM.ODTP_CODE";
                        strColumnName += ";MORHDTM.COMP_CODE";
                        strColumnName += ";MORHDTM.MO_ODTP_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02807AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = strColumnName;
						_UID02807AV.ZZPanels["UID02807A","lookup"] = _UID02807AV.ZZLookup;
						_UID02807AV.ZZPanels["UID02807A","column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02807AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "MO_NO";
					_UID02807AV.ZZPanels["UID02807A","lookup"] = _UID02807AV.ZZLookup;
					// Saves ZZWebOption unchanged rather than "MO_NO", so a later ACTIVETAB
					// restore brings back the same empty option and a repeated LOOKUP takes this
					// branch again.
					_UID02807AV.ZZPanels["UID02807A","column"] = _UID02807AV.ZZWebOption;
                }
            }
            if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into items on '|' and each item into name and value on '=',
                // with Base64 decoding on. Only the MO_NO entry is read into the entity.
                Spliter objSpliter = new Spliter(_UID02807AV.ZZEventOpts);
                objSpliter.Separator = '|';
                objSpliter.Separatorb = '=';
                objSpliter.DecodeBase64 = true;
                objSpliter.Split();
                objEntity.MO_NO = objSpliter["MO_NO"];
            }
            if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text and column saved by a LOOKUP call, plus the stage, view
                // status and XMO_NO entries, from ZZPanels under UID02807A. The key comes from the
                // XMO_NO entry.
                _UID02807AV.ZZLookup = _UID02807AV.ZZPanels["UID02807A","lookup"];
				_UID02807AV.ZZWebOption = _UID02807AV.ZZPanels["UID02807A","column"];
                _UID02807AV.ZZEventStage = _UID02807AV.ZZPanels["UID02807A","stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02807AV.ZZPanels.getVContexts("UID02807A", "view_status");
				objEntity.MO_NO = _UID02807AV.ZZPanels["UID02807A", "XMO_NO"];
            }
            // NUKI_ZONE_RETRIEVE_CASE_BEGIN

            // NUKI_ZONE_RETRIEVE_CASE_END
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            UID02807AE objResult = _UID02807AM.Retrieves(_XEventArgs, objEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);
            foreach (LogisticException vException in objResult.Exceptions)
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + vException.Name + " - " + vException.Logistic + " - " + vException.Refx);
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);
			ZZTrace.Debug(ZFILE_NAME, objResult.MO_NO);
			
            // Both branches apply the same rule: the result replaces the view's entity and status
            // codes only when DATA_STATUS_CODE is "Verified"; otherwise the view keeps what it
            // had.
            if (cDefined_Code == "LOOKUP")
            {
                if (objResult.DATA_STATUS_CODE == "Verified")
                {
                    _UID02807AV.Entity = objResult;
                    _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                    _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
                }
            }
            else
            {
                if (objResult.DATA_STATUS_CODE == "Verified")
                {
                    _UID02807AV.Entity = objResult;
                    _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                    _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
                }
            }
            // Runs whether or not the result was accepted, so a rejected retrieve still shows its
            // exceptions.
            _UID02807AV.Exceptions = objResult.Exceptions;
            // NUKI_ZONE_ONRETRIEVE_BEGIN

            // NUKI_ZONE_ONRETRIEVE_END
        }

        public override void OnDefault()
        {
            // On success the commit happens before the view takes the defaulted entity, so the
            // view changes only after the transaction is committed.
            UID02807AE oEntity = _UID02807AM.Default(_UID02807AV.Entity);
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02807AV.Entity = oEntity;
                _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
            }
            _UID02807AV.Exceptions = oEntity.Exceptions;
            // NUKI_ZONE_DEFAULT_BEGIN

            // NUKI_ZONE_DEFAULT_END
        }

        public override void OnUpdate()
        {
            UID02807AE objResult = _UID02807AM.Update(_UID02807AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);
            foreach (LogisticException vException in objResult.Exceptions)
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + vException.Name + " - " + vException.Logistic + " - " + vException.Refx);
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);
            // An empty exception list is the only test of success. The commit runs first, then the
            // view takes the updated entity and the event status and stage.
            if (objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02807AV.Entity = objResult;
                _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
            }
            _UID02807AV.Exceptions = objResult.Exceptions;
            // NUKI_ZONE_ONUPDATE_BEGIN

            // NUKI_ZONE_ONUPDATE_END
        }

        public override void OnAddNew()
        {
            UID02807AE objResult = _UID02807AM.AddNew(_UID02807AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);
            foreach (LogisticException vException in objResult.Exceptions)
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + vException.Name + " - " + vException.Logistic + " - " + vException.Refx);
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);
            // Same rule as OnUpdate: commit and store the new entity only when AddNew returns no
            // exceptions.
            if (objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02807AV.Entity = objResult;
                _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
            }
            _UID02807AV.Exceptions = objResult.Exceptions;
            // NUKI_ZONE_ONADDNEW_BEGIN

            // NUKI_ZONE_ONADDNEW_END
        }

        public override void OnDelete()
        {
            UID02807AE objResult = _UID02807AM.Delete(_UID02807AV.Entity);
            if (objResult.Exceptions.Count == 0)
            {
                Trans.Commit();
                // After the committed delete, this loads another record into the view if Retrieves
                // returns "Verified". It also sets the view's exceptions, which the assignment
                // after this block replaces with the delete's empty list.
                OnRetrieve ("NEXT");
                _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
            }
            _UID02807AV.Exceptions = objResult.Exceptions;
            // NUKI_ZONE_ONDELETE_BEGIN

            // NUKI_ZONE_ONDELETE_END
        }

        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            // Fills the shared event args with the defined code, the action, the current view
            // status and a fixed Sender of "UID02807A" before UserDefine. Unlike OnUpdate,
            // OnAddNew, OnDelete and OnDefault, this handler calls no Commit.
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02807AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02807A";
            UID02807AE objResult = _UID02807AM.UserDefine(_XEventArgs, _UID02807AV.Entity);
            if (objResult.Exceptions.Count == 0)
            {
                _UID02807AV.Entity = objResult;
                _UID02807AV.ZZVIEW_STATUS_CODE = _UID02807AV.ZZEventStatus;
                _UID02807AV.ZZVIEW_STAGEU_CODE = _UID02807AV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02807AV.Exceptions = objResult.Exceptions;
            // NUKI_ZONE_ONUSERDEF_BEGIN

            // NUKI_ZONE_ONUSERDEF_END
        }

        public override void Process()
        {
            // NUKI_ZONE_PROCESS_BEGIN

            // NUKI_ZONE_PROCESS_END
            try
            {
                // NUKI_ZONE_TRY_BEGIN

            // NUKI_ZONE_TRY_END
                Trans = new StreamContext(DbName);
                // Trans is created here and closed in finally, and it is the context the handlers
                // commit. The model gets it and the view's ZZLiveBlock before Initialize, so setup
                // and base.Process share one open transaction.
                Trans.Writeable = true;
                _UID02807AM.Trans = Trans;
                _UID02807AM.ZZLiveBlock = _UID02807AV.ZZLiveBlock;
                _UID02807AM.Initialize();
                // NUKI_ZONE_CALLMODEL_BEGIN

                // NUKI_ZONE_CALLMODEL_END
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException vError)
            {
                // A LogisticException is added to the view as it is. If the rollback itself fails,
                // that failure is logged, not rethrown.
                _UID02807AV.Exceptions.Add(vError);
                ZZTrace.Error(ZFILE_NAME, vError);
                try
                {
                    Trans.RollBack();
                }
                catch (Exception vError2)
                {
                    ZZTrace.Error(ZFILE_NAME, vError2);
                }
            }
            catch (Exception vError)
            {
                // Any other exception is wrapped as a LogisticException with "UID02807A",
                // "SystemError" and the original message, so the view lists it with the others. A
                // failed rollback here is ignored without logging.
                _UID02807AV.Exceptions.Add(new LogisticException("UID02807A", "SystemError", vError.Message));
                ZZTrace.Error(ZFILE_NAME, vError);
                try
                {
                    Trans.RollBack();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Closes the context on every path, whether the request committed, rolled back or
                // did neither.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
                // NUKI_ZONE_FINALLY_BEGIN

            // NUKI_ZONE_FINALLY_END
            }
            // NUKI_ZONE_ONPROCESS1_BEGIN

            // NUKI_ZONE_ONPROCESS1_END
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // The view must read the request first, since DbName, ZZEventArgs, ZZVIEW_STATUS_CODE
            // and ZZLOGON_ID are copied from it. DbName is the database Process later opens.
            _UID02807AV.OnInit(objHttpContext);
            DbName = _UID02807AV.DbName;
            ZZEventArgs = _UID02807AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02807AV.ZZVIEW_STATUS_CODE;
            _UID02807AM.ZZLOGON_ID = _UID02807AV.ZZLOGON_ID;
            // NUKI_ZONE_ONINIT_BEGIN

            // NUKI_ZONE_ONINIT_END
            _UID02807AV.setValue();  // Nukit Please don't change this sentence.
            // NUKI_ZONE_ONINIT1_BEGIN

            // NUKI_ZONE_ONINIT1_END
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            // getValue is called on the view before the view writes its output through
            // objTextWriter.
            _UID02807AV.getValue();  // Nukit Please don't change this sentence.
            // NUKI_ZONE_ONRENDERBEFORE_BEGIN

            // NUKI_ZONE_ONRENDERBEFORE_END
            _UID02807AV.Render(objTextWriter);
            // NUKI_ZONE_ONRENDERAFTER_BEGIN

            // NUKI_ZONE_ONRENDERAFTER_END
        }
    }
}
