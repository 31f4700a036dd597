/*
 * Business logic for one screen's header records in the MORHDTM table: it checks, defaults,
 * searches, pages through, adds, updates and deletes them for the logged-on user. Callers set
 * ZZLiveBlock, Trans and ZZLOGON_ID on the base class and then call Initialize, which hands them
 * to the helper components the other methods use. Search, Retrieves, AddNew, Update and Delete
 * first ask _DocsPermission for the screen's right, then report problems by adding
 * LogisticException entries to the entity's Exceptions list and returning early, while Verify
 * throws for a missing or posted MO_NO. Queries are narrowed by _DataPermission conditions before
 * they reach Trans.
 */
using Dot.StreamObject;
using System;
using System.Collections.Generic;
using System.Linq;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    public class UID02807AM : BLogic
    {
        /// <summary>
        /// Used as the source name for ZZTrace debug output in Retrieves.
        /// </summary>
        private const string ZFILE_NAME = "UID02807AM";
        private const string IXLELIN_EDITION = "MIN";

        // 子議題(功能)之需要使用到的Component
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Shared across calls: Initialize, Verify and AddNew assign its TABLE_NAME, and the value
        /// stays on this instance until the next assignment; Retrieves, Update's condition call and
        /// Delete use whatever it holds at that moment unless they set it first.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// Scratch fields reused by several methods; Verify and Retrieves also declare locals with
        /// some of these names, which hide the fields inside those blocks.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;

        /// <summary>
        /// Sets the screen code on objDefault before any getDefault call made in Default.
        /// </summary>
        public UID02807AM()
        {
            this.objDefault.UID_CODE = "UID02807A";
        }
        /// <summary>
        /// Must run after the base class's ZZLiveBlock, Trans and ZZLOGON_ID are set and before any
        /// other method, because it copies those values into the helpers. It ends by calling
        /// DataAccessRight for MORHDTM once the permission component has its block, transaction and
        /// logon id. _DocsPermission gets no logon id here because each access check passes
        /// ZZLOGON_ID explicitly.
        /// </summary>
        public void Initialize()
        {
            this.objDefault.ZZLiveBlock = this.ZZLiveBlock;
            this.objDefault.Trans = this.Trans;
            this.objDefault.ZZLOGON_ID = this.ZZLOGON_ID;

            this._Convert.ZZLiveBlock = this.ZZLiveBlock;
            this._Convert.Trans = this.Trans;

            this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DataPermission.Trans = this.Trans;
            this._DataPermission.TABLE_NAME = "MORHDTM";
            this._DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            this._DataPermission.DataAccessRight();

            this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DocsPermission.Trans = this.Trans;

            this._Setting.ZZLOGON_ID = base.ZZLOGON_ID;
            this._Setting.Trans = this.Trans;
        }
        /// <summary>
        /// Checks and normalizes one entity: MO_NO is trimmed, ODTP_CODE and COMP_CODE are required
        /// and must each exist and be Verified in their lookup tables, and for any ATVT_CODE other
        /// than ADDNEW the MO_NO must already exist in MORHDTM and not be posted. Code problems are
        /// collected in Exceptions so all of them reach the caller together, but MO_NO problems are
        /// thrown and end the call; AddNew and Update check Exceptions.Count afterwards.
        /// </summary>
        public UID02807AE Verify(UID02807AE _Entity)
        {
            // Add MO_NO, ODTP_CODE, COMP_CODE Verify
            _Entity.MO_NO = _Entity.MO_NO.Trim();
            // Emptiness is tested with Util.IsNullOrEmpty, so a null code gets a DataMiss entry
            // and then skips its lookup below.
            if (Util.IsNullOrEmpty(_Entity.ODTP_CODE))
                _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));

            // Looks up at most one ZUODTPTM row with the same ODTP_CODE, narrowed by that table's
            // data permission rules; on a hit the stored code replaces the entered one.
            if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals(ZUODTPTMEntity.ODTP_CODE_, _Entity.ODTP_CODE);

                // TABLE_NAME is switched before AccessCondition so the rules for ZUODTPTM are
                // applied; it stays at this value afterwards.
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                else
                {
                    ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];
                    // A row that came back but is not Verified counts the same as no row and gives
                    // DataNotFd.
                    if (objEntity.Verified)
                        _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                    else
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
            }

            // Same pattern as the ODTP_CODE check, against ZNCOMPTM; after both checks TABLE_NAME
            // is left on ZNCOMPTM.
            if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals(ZNCOMPTMEntity.COMP_CODE_, _Entity.COMP_CODE);

                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                else
                {
                    ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                        _Entity.COMP_CODE = objEntity.COMP_CODE;
                    else
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
            }

            // Any activity other than ADDNEW needs the header to exist already; AddNew sets ADDNEW
            // because its MO_NO is generated only after Verify returns.
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                // This lookup has no Top and no data permission condition, unlike the two above.
                CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(MORHDTMEntity));
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals(MORHDTMEntity.MO_NO_, _Entity.MO_NO);

                EntityObject objEntityObject = this.Trans.RetrieveEntity(objRetrieveEntity);
                if (objEntityObject != null)
                {
                    MORHDTMEntity objMORHDTMEntity = (MORHDTMEntity)objEntityObject;
                    // An ODTP_STATUS of "A" raises the Posted exception; a row in any other status
                    // passes.
                    if (objMORHDTMEntity.ODTP_STATUS == "A")
                        throw new LogisticException("MO_NO", "Posted", _Entity.MO_NO);
                }
                else
                {
                    throw new LogisticException("MO_NO", "DataNotFd", _Entity.MO_NO);
                }
            }
            return _Entity;
        }
        /// <summary>
        /// Verifies each entity in order and returns a new list of the results; because Verify can
        /// throw, one entity with a missing or posted MO_NO ends the loop and no list is returned.
        /// </summary>
        public List<UID02807AE> Verify(List<UID02807AE> _Entitys)
        {
            List<UID02807AE> currentList = new List<UID02807AE>();
            foreach (UID02807AE _Entity in _Entitys)
            {
                currentList.Add(this.Verify(_Entity));
            }
            return currentList;
        }
        /// <summary>
        /// Replaces each editable field with objDefault.getDefault for that field name, passing the
        /// current value along; audit and security fields are not touched.
        /// </summary>
        public UID02807AE Default(UID02807AE _Entity)
        {
            _Entity.MO_NO = objDefault.getDefault("MO_NO", _Entity.MO_NO);
            _Entity.ODTP_XREV = objDefault.getDefault("ODTP_XREV", _Entity.ODTP_XREV);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.MO_ODTP_RMKS = objDefault.getDefault("MO_ODTP_RMKS", _Entity.MO_ODTP_RMKS);
            return _Entity;
        }
        /// <summary>
        /// Applies Default to each entity in order and collects the results in a new list.
        /// </summary>
        public List<UID02807AE> Default(List<UID02807AE> _Entitys)
        {
            List<UID02807AE> currentList = new List<UID02807AE>();
            foreach (UID02807AE _Entity in _Entitys)
            {
                currentList.Add(this.Default(_Entity));
            }
            return currentList;
        }

        public UID02807AE Search(XEventArgs objEventArgs, UID02807AE _Entity)
        {
            // Without the ACCESS right the entity comes back with NotAccessRight and no grid.
            if (!this._DocsPermission.AccessRight("UID02807A", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02807A", "NotAccessRight", ""));
                return _Entity;
            }

            // Builds the query from the stored statement QID02807A for this screen, then adds
            // three caller filters from the T1/V1, T2/V2 and T3/V3 pairs in Data before Make
            // produces the final SQL text.
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = this.Trans;
            objZZSQLStatement.UID_CODE = "UID02807A";
            objZZSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
            // Restrict asks the statement for one row more than the page size while QueryRows.Top
            // is set to Top itself; with Top = 50 these are 51 and 50.
            objZZSQLStatement.Restrict = objEventArgs.Top + 1;
            objZZSQLStatement.Process("QID02807A");

            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objZZQLite.Make();

            QueryRows objQueryRows = new QueryRows(this.Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Top = objEventArgs.Top;
            objQueryRows.Open();

            // Declares one grid column per attribute mapping before any row is added, so the
            // grid's columns follow the query's mappings in order.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();
            string strPKINFO;
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = this.Trans;
            // Each row is read by position: the n-th mapping takes the n-th column of the row, so
            // mapping order must match the select list.
            while (!objQueryRows.EOF)
            {
                strPKINFO = "";

                objWxf.AddNew();
                int intIndex = 0;
                foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
                {
                    object objValue = objQueryRows[intIndex];
                    objWxf[objAttributeMapping.Name] = objValue;

                    string strTableName = objAttributeMapping.TableName;
                    string strColumnName = objAttributeMapping.ColumnName;
                    // Column metadata is looked up for every column of every row to learn whether
                    // it belongs to the key.
                    objZZCOLUMN.getDefault(strTableName, strColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // Key parts are Base64 encoded one by one and joined with "|", in mapping
                        // order; for key columns COMP_CODE = C1 and MO_NO = M9 the row's PK_DATA
                        // is Base64("COMP_CODE=C1") + "|" + Base64("MO_NO=M9"), and since Base64
                        // output has no "|", a "|" inside a value cannot be mistaken for the
                        // separator.
                        if (strPKINFO != "")
                            strPKINFO += "|";
                        strPKINFO += ZZGeneral.Base64Encoder(strColumnName + "=" + objValue);
                    }
                    intIndex++;
                }
                objWxf.PK_DATA = strPKINFO;
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            // The reader is closed before the grid is attached; an empty result still returns a
            // declared grid with no rows.
            objQueryRows.Close();
            _Entity.Wxf = objWxf;

            return _Entity;
        }
        public UID02807AE Retrieves(XEventArgs objEventArgs, UID02807AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02807A", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02807A", "NotAccessRight", ""));
                return _Entity;
            }

            // Local query object; the paging mode in UDEF_CODE decides its filter and sort, and
            // only the first returned row is used.
            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(MORHDTMEntity));
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.NewCondition();

            // The ZZOrderByAsc setting, read with "YES" as its default, sets the direction treated
            // as forward; the cases below flip comparisons and sort so FIRST, NEXT, PREV and LAST
            // move relative to that direction.
            bool ZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");

            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, ZZOrderByAsc);
                    break;
                // Sorting against the forward direction makes the first returned row the last
                // record.
                case "LAST":
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, !ZZOrderByAsc);
                    break;
                // NEXT starts after P_DATA when it is set and after MO_NO otherwise; ascending
                // with MO_NO = M005 and P_DATA empty gives MO_NO > M005 sorted ascending, so the
                // first row is the record right after M005.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (ZZOrderByAsc)
                            objCondition.GreaterThan(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
                        else
                            objCondition.LessThan(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
                    }
                    else
                    {
                        if (ZZOrderByAsc)
                            objCondition.GreaterThan(MORHDTMEntity.MO_NO_, _Entity.P_DATA);
                        else
                            objCondition.LessThan(MORHDTMEntity.MO_NO_, _Entity.P_DATA);
                    }
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, ZZOrderByAsc);
                    break;
                // PREV filters on the other side and sorts backward, so the first row is the
                // closest earlier record; ascending with M005 gives MO_NO < M005 sorted
                // descending. P_DATA is not consulted here.
                case "PREV":
                    if (ZZOrderByAsc)
                        objCondition.LessThan(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
                    else
                        objCondition.GreaterThan(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, !ZZOrderByAsc);
                    break;
                case "CANCEL":
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, ZZOrderByAsc);
                    break;
                // LOOKUP_COLUMN_NAME may name several columns separated by ';'. A ';' is appended
                // before splitting, so "A;B" gives "A", "B" and an empty entry, and every entry,
                // the empty one included, is passed to Expression with the same LOOKUP_DATA.
                case "LOOKUP":
                    //Showing debug message
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    string strColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string strLookupData = objEventArgs.Data["LOOKUP_DATA"];

                    strColumnName += ";";
                    string[] objColumnName = strColumnName.Split(';');

                    for (int i = 0; i < objColumnName.Length; i++)
                    {
                        string strWhereClauseColumnName = objColumnName[i];
                        // When Data holds more than one entry, each column's expression goes into
                        // a nested condition made from objCondition; otherwise it is added to
                        // objCondition itself.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objNewCondition = objCondition.NewCondition();
                            objNewCondition.Expression(strWhereClauseColumnName, strLookupData);
                        }
                        else
                        {
                            objCondition.Expression(strWhereClauseColumnName, strLookupData);
                        }
                    }
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, ZZOrderByAsc);
                    break;
                // ACTIVETAB and any unlisted code fetch the exact MO_NO when one is given,
                // otherwise the first record in forward order.
                case "ACTIVETAB":
                    if (_Entity.MO_NO != "")
                    {
                        objCondition.Equals(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
                    }
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, ZZOrderByAsc);
                    break;
                default:
                    if (_Entity.MO_NO != "")
                    {
                        objCondition.Equals(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
                    }
                    objRetrieveEntity.OrderBy(MORHDTMEntity.MO_NO_, ZZOrderByAsc);
                    break;
            }
            // Read permission rules are added last so they apply whatever the paging mode, using
            // the TABLE_NAME currently set on the shared component.
            _DataPermission.AccessCondition(objCondition);
            List<MORHDTMEntity> objEntityContainer = this.Trans.RetrieveEntitys<MORHDTMEntity>(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntityContainer.Count);

            // An empty result is reported by mode: DataEOF after NEXT, DataBOF after PREV,
            // DataBlank for FIRST or LAST; LOOKUP and ACTIVETAB leave the entity as passed, CANCEL
            // only marks it Verified, and other codes return it unchanged.
            if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntityContainer.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
                //Do Nothing
            }
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
                //Do Nothing
            }
            else if (objEntityContainer.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = EntityObject.eDATA_STATUS_CODE.Verified.ToString();
                }
            }
            else
            {
                // The first row is copied onto the entity, with audit dates turned into strings by
                // _Convert and the security codes exposed under their U-prefixed names, and the
                // entity is marked Verified.
                MORHDTMEntity objEntity = objEntityContainer[0];
                // Sets ZZTrace's static debug flag; nothing in this class resets it.
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                _Entity.MO_NO = objEntity.MO_NO;
                _Entity.ODTP_XREV = objEntity.ODTP_XREV;
                _Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
                _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                _Entity.COMP_CODE = objEntity.COMP_CODE;
                _Entity.MO_ODTP_RMKS = objEntity.MO_ODTP_RMKS;
                _Entity.UZADD_DATE = this._Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = this._Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                _Entity.DATA_STATUS_CODE = EntityObject.eDATA_STATUS_CODE.Verified.ToString();
            }
            return _Entity;
        }
        public UID02807AE AddNew(UID02807AE _Entity)
        {
            // Without the ADDNEW right the entity comes back with NotAddnewRight and nothing is
            // saved.
            if (!this._DocsPermission.AccessRight("UID02807A", this.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02807A", "NotAddnewRight", ""));
                return _Entity;
            }

            // ATVT_CODE is set to ADDNEW before Verify so Verify skips the existing-MO_NO check,
            // which would throw for a number not yet issued.
            _Entity.ATVT_CODE = ZZEntity.eATVT_CODE.ADDNEW.ToString();
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
                return _Entity;

            MORHDTMEntity objEntity = new MORHDTMEntity();

            // ZZHDKeyLib produces the new MO_NO from COMP_CODE, ODTP_CODE and the class code "MO";
            // any MO_NO the caller supplied is replaced.
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            objZZHDKeyLib.Trans = base.Trans;
            objZZHDKeyLib.COMP_CODE = _Entity.COMP_CODE;
            objZZHDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
            objZZHDKeyLib.ODTP_CLASS_CODE = "MO";
            objZZHDKeyLib.Process();
            _Entity.MO_NO = objZZHDKeyLib.ORD_NO;

            objEntity.MO_NO = _Entity.MO_NO;
            // Loads by the generated key into objEntity; if a row already holds that number the
            // entity comes back Verified and the add stops with DataExist.
            this.Trans.RetrieveEntity(objEntity);

            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataExist", _Entity.MO_NO));
                return _Entity;
            }

            objEntity.ZADD_DATE = DateTime.Now;
            objEntity.ZADD_USER = this.ZZLOGON_ID;

            // TABLE_NAME is reset to MORHDTM because Verify left it on ZNCOMPTM, and
            // DataAccessRight is called again so ACCESS_AUTH holds this user's security codes and
            // right for the header table, which are stamped on the new row.
            _DataPermission.TABLE_NAME = "MORHDTM";
            _DataPermission.DataAccessRight();
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            // Audit and security values are echoed back before saving; ZCHG_DATE and ZCHG_USER are
            // not set on a new row, so whatever the new entity holds for them is returned.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

            objEntity.MO_NO = _Entity.MO_NO;
            objEntity.ODTP_XREV = _Entity.ODTP_XREV;
            objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
            objEntity.ODTP_CODE = _Entity.ODTP_CODE;
            objEntity.COMP_CODE = _Entity.COMP_CODE;
            objEntity.MO_ODTP_RMKS = _Entity.MO_ODTP_RMKS;
            // The ODTP_STATUS copied from the caller just above is replaced: each new header is
            // saved as Draft, and the caller's entity shows Draft too.
            _Entity.ODTP_STATUS = EntityObject.eODTP_STATUS.Draft.ToString();
            objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;

            // Saved through the shared transaction; DATA_STATUS_CODE is set only after SaveChanges
            // returns.
            this.Trans.SaveChanges(objEntity);

            _Entity.DATA_STATUS_CODE = EntityObject.eDATA_STATUS_CODE.Verified.ToString();
            return _Entity;
        }

        public UID02807AE Update(UID02807AE _Entity)
        {
            // Without the UPDATE right the entity comes back with NotUpdateRight.
            if (!this._DocsPermission.AccessRight("UID02807A", this.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02807A", "NotUpdateRight", ""));
                return _Entity;
            }
            _Entity.ATVT_CODE = ZZEntity.eATVT_CODE.UPDATE.ToString();

            // An empty MO_NO is recorded as DataMiss without returning; Verify runs next either
            // way.
            if (_Entity.MO_NO == "")
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataMiss", ""));

            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
                return _Entity;

            // Reloads the header by MO_NO with UpdateCondition applied rather than
            // AccessCondition.
            objRetrieveEntity = new CriteriaRetrieve(typeof(MORHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
            _DataPermission.TABLE_NAME = "MORHDTM";
            _DataPermission.UpdateCondition(objCondition);

            EntityObject objEntityObject = this.Trans.RetrieveEntity(objRetrieveEntity);

            if (objEntityObject != null)
            {
                MORHDTMEntity objEntity = (MORHDTMEntity)objEntityObject;
                if (objEntity.Verified)
                {
                    // Only the change audit fields and the editable fields are written; ZADD
                    // fields and security codes keep their stored values, and ODTP_STATUS is taken
                    // from the caller as given.
                    objEntity.ZCHG_DATE = DateTime.Now;
                    objEntity.ZCHG_USER = this.ZZLOGON_ID;
                    objEntity.MO_NO = _Entity.MO_NO;
                    objEntity.ODTP_XREV = _Entity.ODTP_XREV;
                    objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objEntity.ODTP_CODE = _Entity.ODTP_CODE;
                    objEntity.COMP_CODE = _Entity.COMP_CODE;
                    objEntity.MO_ODTP_RMKS = _Entity.MO_ODTP_RMKS;

                    this.Trans.SaveChanges(objEntity);

                    // Values are returned after SaveChanges so the caller sees the stored add
                    // audit and security fields together with the new change stamp.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = EntityObject.eDATA_STATUS_CODE.Verified.ToString();
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataNotFd", ""));
            }
            return _Entity;
        }
        public UID02807AE Delete(UID02807AE _Entity)
        {
            // Without the DELETE right the entity comes back with NotDeleteRight.
            if (!this._DocsPermission.AccessRight("UID02807A", this.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02807A", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = ZZEntity.eATVT_CODE.DELETE.ToString();
            // Delete does not run Verify; it requires only a MO_NO and an existing, Verified
            // header row.
            if (_Entity.MO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataMiss", ""));
                return _Entity;
            }
            objRetrieveEntity = new CriteriaRetrieve(typeof(MORHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals(MORHDTMEntity.MO_NO_, _Entity.MO_NO);
            // DeleteCondition adds the delete permission rules to the header lookup; TABLE_NAME is
            // not set here.
            _DataPermission.DeleteCondition(objCondition);

            EntityObject objEntityObject = this.Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntityObject != null)
            {
                if (objEntityObject.Verified)
                {
                    // The header is deleted first, then every MORDTLM detail row with the same
                    // MO_NO is loaded without a permission condition and deleted one by one in the
                    // same transaction; when the header is missing or not Verified no detail row
                    // is touched.
                    this.Trans.DeleteEntity(objEntityObject);
                    CriteriaRetrieve objDetailRetrieveEntity = new CriteriaRetrieve(typeof(MORDTLMEntity));
                    objCondition = objDetailRetrieveEntity.NewCondition();
                    objCondition.Equals(MORDTLMEntity.MO_NO_, _Entity.MO_NO);
                    List<EntityObject> objEntitys = this.Trans.RetrieveEntitys(objDetailRetrieveEntity);
                    for (int i = 0; i < objEntitys.Count; i++)
                    {
                        this.Trans.DeleteEntity(objEntitys[i]);
                    }

                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("MO_NO", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Hook for screen-specific actions; returns the entity unchanged.
        /// </summary>
        public UID02807AE UserDefine(XEventArgs cMethod, UID02807AE _Entity)
        {
            return _Entity;
        }


    }
}
