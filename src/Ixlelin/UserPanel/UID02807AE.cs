/*
 * Holds one MORHDTM row for the UID02807A screen. Six properties carry AttributeMapping to that
 * table's columns. The rest hold per-request state that the UI layer reads and writes: the CRUD
 * status, an exception list, security codes and add/change audit stamps. UID02807AUI passes an
 * instance to each model call and stores the returned instance in the view only when the outcome
 * is accepted. PK_DATA is derived from MO_NO on every read rather than stored.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// การอนุมัติระเบียบวาระการประชุม
    /// </summary>
    public class UID02807AE : EntityObject
    {
        /// <summary>
        /// เลขที่ประชุม
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "MO_NO")]
        public string MO_NO
        {
            get { return _MO_NO; }
            set { _MO_NO = value; }
        }
        /// <summary>
        /// Only int among the mapped columns, defaulting to 0. It is also the one mapped column
        /// left out of the column list UID02807AUI builds for a ZZLOOKUP_ANY_COLUMN lookup.
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_XREV")]
        public int ODTP_XREV
        {
            get { return _ODTP_XREV; }
            set { _ODTP_XREV = value; }
        }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }
        /// <summary>
        /// ประเภทการอนุมัติ
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
        /// <summary>
        /// ความเห็น
        /// </summary>
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "MO_ODTP_RMKS")]
        public string MO_ODTP_RMKS
        {
            get { return _MO_ODTP_RMKS; }
            set { _MO_ODTP_RMKS = value; }
        }
        /// <summary>
        /// Every string backing field starts as an empty string, so a new entity reports "" rather
        /// than null until a setter stores something else.
        /// </summary>
        private string _MO_NO = "";
        private int _ODTP_XREV = 0;
        private string _ODTP_STATUS = "";
        private string _ODTP_CODE = "";
        private string _COMP_CODE = "";
        private string _MO_ODTP_RMKS = "";
        /// <summary>
        /// Public field, created empty for each instance. After a model call, UID02807AUI treats
        /// Count == 0 as success and commits; otherwise it hands this list to the view as the
        /// errors to show.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();  // For Attribute  
        // For CRUD Event
        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// Starts as "Unproven". After Retrieves, UID02807AUI copies the returned entity into the
        /// view only when this reads "Verified", so a result still at the default leaves the view's
        /// entity unchanged.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";
        // For General
        private string _P_DATA = "";
        private Wxf _Wxf = new Wxf();
        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        /// <summary>
        /// Only int among the security fields; it starts at 50 while the six codes start empty.
        /// </summary>
        private int _USECURITY_RIGHT = 50;
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }
        /// <summary>
        /// Read-only and recomputed from MO_NO on every get, so it always follows the current key.
        /// </summary>
        public String PK_DATA
        {
            // Encodes the text "MO_NO=" followed by the key, so MO_NO "A1" yields the Base64 of
            // "MO_NO=A1". This name=value shape is the one the PICKUP branch of
            // UID02807AUI.OnRetrieve splits on '=' before reading MO_NO.
            get { return ZZGeneral.Base64Encoder("MO_NO=" + this.MO_NO); }
        }
        public String USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        public String USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        public String USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        public String USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        public String USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        public String USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }
        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
        public String UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }
        public String UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }
        public String UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }
        public String UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
    }
}
