CREATE TABLE MORHDTM (MO_NO varchar(12) PRIMARY KEY, ODTP_XREV int, ODTP_STATUS varchar(8), ODTP_CODE varchar(8), COMP_CODE varchar(8),
  MO_ODTP_RMKS varchar(80), ZADD_DATE datetime, ZADD_USER varchar(20), ZCHG_DATE datetime, ZCHG_USER varchar(20),
  ZSECURITY_CODE1 varchar(8), ZSECURITY_CODE2 varchar(8), ZSECURITY_CODE3 varchar(8), ZSECURITY_CODE4 varchar(8),
  ZSECURITY_CODE5 varchar(8), ZSECURITY_CODE6 varchar(8), ZSECURITY_RIGHT int);
CREATE TABLE MORDTLM (MO_NO varchar(12), MO_LINE_NO int, MO_AGENDA varchar(80), PRIMARY KEY (MO_NO, MO_LINE_NO));
CREATE TABLE ZUODTPTM (ODTP_CODE varchar(8) PRIMARY KEY, ODTP_NAME varchar(60));
CREATE TABLE ZNCOMPTM (COMP_CODE varchar(8) PRIMARY KEY, COMP_NAME varchar(60));
CREATE TABLE ZZUSQLTM (USQL_CODE varchar(20) PRIMARY KEY, USQL_TEXT text);
CREATE TABLE ZZCAPTM (UID_CODE varchar(20), LABEL_ID varchar(40), CAPTION varchar(80), PRIMARY KEY (UID_CODE, LABEL_ID));
CREATE TABLE ZZUSRRTM (UID_CODE varchar(20), LOGON_ID varchar(20), RIGHT_CODE varchar(20), PRIMARY KEY (UID_CODE, LOGON_ID, RIGHT_CODE));
CREATE TABLE ZZDATPTM (LOGON_ID varchar(20), TABLE_NAME varchar(20), SECURITY_CODE1 varchar(8), SECURITY_CODE2 varchar(8),
  SECURITY_CODE3 varchar(8), SECURITY_CODE4 varchar(8), SECURITY_CODE5 varchar(8), SECURITY_CODE6 varchar(8), SECURITY_RIGHT int,
  PRIMARY KEY (LOGON_ID, TABLE_NAME));
CREATE TABLE ZZSETTM (SET_CODE varchar(40) PRIMARY KEY, SET_VALUE varchar(40));
CREATE TABLE ZZDEFTM (UID_CODE varchar(20), COLUMN_NAME varchar(40), DEF_VALUE varchar(80), PRIMARY KEY (UID_CODE, COLUMN_NAME));
CREATE TABLE ZZHDKYTM (COMP_CODE varchar(8), ODTP_CODE varchar(8), ODTP_CLASS_CODE varchar(8), PREFIX varchar(6), LAST_NO int,
  PRIMARY KEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE));
CREATE TABLE ZZLIVETM (LIVE_BLOCK varchar(40) PRIMARY KEY, LOGON_ID varchar(20), LOGON_LANG varchar(8));
CREATE TABLE ZZCDFTM (UID_CODE varchar(20), CDF_CODE varchar(20), CDF_TP_CODE char(1), CDF_LENGTH int, DECIMAL_POINT int,
  STATUS_CODE varchar(40), COLUMN_NULLABLE char(1), LABEL_ID varchar(40), CDF_NAME01 varchar(80), ORDINAL int, PRIMARY KEY (UID_CODE, CDF_CODE));
CREATE TABLE ZZDEPTM (UID_CODE varchar(20), FIELD_NAME varchar(40), DEPEND_FIELD varchar(40), PRIMARY KEY (UID_CODE, FIELD_NAME, DEPEND_FIELD));
CREATE TABLE ZZTABTM (UID_CODE varchar(20), TAB_UID varchar(20), TAB_CAPTION varchar(80), ORDINAL int, PRIMARY KEY (UID_CODE, TAB_UID));
CREATE TABLE ZZBTNSTM (BTNS_CODE varchar(20), BTN_CODE varchar(20), BTN_CLASS_CODE varchar(8), BTN_CAPTION varchar(40), BTN_EVENT varchar(40),
  BTN_STATUS varchar(8), VIEW_STATUS varchar(40), NEED_RECORD char(1), ORDINAL int, PRIMARY KEY (BTNS_CODE, BTN_CODE));

INSERT INTO ZUODTPTM VALUES ('MA', 'Board meeting'), ('MB', 'Committee meeting');
INSERT INTO ZNCOMPTM VALUES ('C01', 'Ixlelin Bangkok'), ('C02', 'Ixlelin Chiang Mai');
INSERT INTO MORHDTM (MO_NO, ODTP_XREV, ODTP_STATUS, ODTP_CODE, COMP_CODE, MO_ODTP_RMKS, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES
  ('MA1000001', 0, 'Draft', 'MA', 'C01', 'Annual budget', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 10),
  ('MA1000002', 1, 'A', 'MA', 'C01', 'Approved agenda', '2026-02-02 09:00:00', 'ADMIN', 'HQ', 10),
  ('MA1000003', 0, 'Draft', 'MA', 'C01', 'Board only', '2026-03-02 09:00:00', 'ADMIN', 'HQ', 90);
INSERT INTO MORHDTM (MO_NO, ODTP_XREV, ODTP_STATUS, ODTP_CODE, COMP_CODE, MO_ODTP_RMKS, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT)
  SELECT CONCAT('MB2', LPAD(seq, 6, '0')), 0, 'Draft', 'MB', 'C02', CONCAT('Committee ', seq), '2026-04-01 09:00:00', 'ADMIN', 'HQ', 10 FROM seq_1_to_14;
INSERT INTO MORDTLM VALUES ('MA1000001', 1, 'Opening'), ('MA1000001', 2, 'Budget'), ('MB2000001', 1, 'Opening');
INSERT INTO ZZHDKYTM VALUES ('C01', 'MA', 'MO', 'MA1', 3), ('C01', 'MB', 'MO', 'MB1', 0), ('C02', 'MA', 'MO', 'MA2', 0), ('C02', 'MB', 'MO', 'MB2', 14);
INSERT INTO ZZUSQLTM VALUES
  ('QID02807A', 'SELECT MORHDTM.MO_NO, MORHDTM.ODTP_XREV, MORHDTM.ODTP_STATUS, MORHDTM.ODTP_CODE, MORHDTM.COMP_CODE, MORHDTM.MO_ODTP_RMKS FROM MORHDTM'),
  ('QDD02807A', 'SELECT MORHDTM.MO_NO, MORHDTM.MO_ODTP_RMKS FROM MORHDTM'),
  ('BXD20061A', 'SELECT ZUODTPTM.ODTP_CODE, ZUODTPTM.ODTP_NAME FROM ZUODTPTM'),
  ('COMP_CODE', 'SELECT ZNCOMPTM.COMP_CODE, ZNCOMPTM.COMP_NAME FROM ZNCOMPTM');
INSERT INTO ZZUSRRTM VALUES ('UID02807A', 'ADMIN', 'ACCESS'), ('UID02807A', 'ADMIN', 'ADDNEW'), ('UID02807A', 'ADMIN', 'UPDATE'),
  ('UID02807A', 'ADMIN', 'DELETE'), ('UID02807A', 'ADMIN', 'SECURITY_CODE'), ('UID02807A', 'VIEWER', 'ACCESS');
INSERT INTO ZZDATPTM VALUES ('ADMIN', 'MORHDTM', 'HQ', '', '', '', '', '', 50);
INSERT INTO ZZSETTM VALUES ('ZZOrderByAsc', 'YES'), ('ZZLOOKUP_ANY_COLUMN', 'YES');
INSERT INTO ZZDEFTM VALUES ('UID02807A', 'ODTP_CODE', 'MA'), ('UID02807A', 'COMP_CODE', 'C01');
INSERT INTO ZZLIVETM VALUES ('LB-ADMIN', 'ADMIN', 'EN'), ('LB-VIEWER', 'VIEWER', 'EN');
INSERT INTO ZZCDFTM VALUES ('UID02807A', 'ROOM', 'C', 20, 0, 'ADDNEW,UPDATE', 'Y', 'lbl_CDF_ROOM', 'Meeting room', 108000);
INSERT INTO ZZTABTM VALUES ('UID02807A', 'UID02807A', 'Meeting agenda approval', 1);
INSERT INTO ZZBTNSTM VALUES ('BASIC', 'FIRST', 'TOOL', 'First', 'RETRIEVE|FIRST', 'VIEW', 'VIEW', 'N', 1),
  ('BASIC', 'PREV', 'TOOL', 'Prev', 'RETRIEVE|PREV', 'VIEW', 'VIEW', 'Y', 2),
  ('BASIC', 'NEXT', 'TOOL', 'Next', 'RETRIEVE|NEXT', 'VIEW', 'VIEW', 'Y', 3),
  ('BASIC', 'LAST', 'TOOL', 'Last', 'RETRIEVE|LAST', 'VIEW', 'VIEW', 'N', 4),
  ('BASIC', 'NEW', 'TOOL', 'New', 'DEFAULT', 'ADDNEW', 'VIEW', 'N', 5),
  ('BASIC', 'EDIT', 'TOOL', 'Edit', 'RETRIEVE', 'UPDATE', 'VIEW', 'Y', 6),
  ('BASIC', 'DELETE', 'TOOL', 'Delete', 'DELETE', 'VIEW', 'VIEW', 'Y', 7),
  ('BASIC', 'SAVE', 'TOOL', 'Save', 'SAVE', 'VIEW', 'ADDNEW,UPDATE', 'N', 8),
  ('BASIC', 'CANCEL', 'TOOL', 'Cancel', 'RETRIEVE|CANCEL', 'VIEW', 'ADDNEW,UPDATE', 'N', 9);
INSERT INTO ZZCAPTM VALUES ('UID02807A', 'lbl_MO_NO', 'Meeting No.'), ('UID02807A', 'lbl_ODTP_XREV', 'Revision'),
  ('UID02807A', 'lbl_ODTP_STATUS', 'Status'), ('UID02807A', 'lbl_ODTP_CODE', 'Approval type'), ('UID02807A', 'lbl_COMP_CODE', 'Company'),
  ('UID02807A', 'lbl_MO_ODTP_RMKS', 'Remarks'), ('UID02807A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'), ('UID02807A', 'lbl_CDF_ROOM', 'Meeting room'),
  ('UID02807A', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02807A', 'lbl_USECURITY_CODE2', 'Security code 2'),
  ('UID02807A', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02807A', 'lbl_USECURITY_CODE4', 'Security code 4'),
  ('UID02807A', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02807A', 'lbl_USECURITY_CODE6', 'Security code 6'),
  ('UID02807A', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02807A', 'lbl_USTAGE_CODE', 'Stage'),
  ('UID02807A', 'lbl_UZADD_DATE', 'Added on'), ('UID02807A', 'lbl_UZADD_USER', 'Added by'), ('UID02807A', 'lbl_UZCHG_DATE', 'Changed on'),
  ('UID02807A', 'lbl_UZCHG_USER', 'Changed by'), ('UID02807A', 'lbl_UXDIR_CODE', 'Folder'), ('UID02807A', 'lbl_XUID_CODE', 'Screen'),
  ('', 'DataMiss', 'is required'), ('', 'DataNotFd', 'was not found'), ('', 'DataExist', 'exists already'),
  ('', 'Posted', 'is approved and cannot be changed'), ('', 'DataEOF', 'End of data'), ('', 'DataBOF', 'Beginning of data'),
  ('', 'DataBlank', 'No data'), ('', 'NotAccessRight', 'You have no right to open this screen'),
  ('', 'NotAddnewRight', 'You have no right to add'), ('', 'NotUpdateRight', 'You have no right to change'),
  ('', 'NotDeleteRight', 'You have no right to delete'), ('', 'SystemError', 'The request failed');
