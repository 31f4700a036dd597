/*
 * Exercises the meeting-agenda model UID02807AM against the "ixlelin" database through one
 * Writeable StreamContext per test instance. Areas covered: browsing, lookup, adding, updating,
 * deleting, defaulting, verifying, searching and rights. The model's work and the test's own reads
 * and writes share that context's connection and transaction, so a test can read back what the
 * model just wrote. Dispose closes the context without calling Commit. The assertions take the
 * seeded data to be the same at the start of each test, such as 17 MORHDTM rows and a counter of 3
 * for C01/MA.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Dot.StreamObject.Util;
using Ixlelin.Entity;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ModelTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own context, which Dispose
    /// then closes.
    /// </summary>
    StreamContext Trans = new StreamContext("ixlelin") { Writeable = true };

    public void Dispose()
    {
        Trans.Close();
    }
    /// <summary>
    /// Rights tests pass VIEWER or NOBODY here; everything else runs as ADMIN.
    /// </summary>
    UID02807AM Model(string cLOGON_ID = "ADMIN")
    {
        UID02807AM objModel = new UID02807AM();
        objModel.Trans = Trans;
        objModel.ZZLOGON_ID = cLOGON_ID;
        objModel.Initialize();
        return objModel;
    }
    /// <summary>
    /// UDEF_CODE picks the browse action and MO_NO is the meeting to start from. For example, NEXT
    /// from MA1000001 gives MA1000002, but with P_DATA MB2000002 it gives MB2000003.
    /// </summary>
    UID02807AE Retrieve(string cCode, string cMO_NO = "", string cP_DATA = "", string cLOGON_ID = "ADMIN", XEventArgs objArgs = null)
    {
        objArgs = objArgs ?? new XEventArgs();
        objArgs.UDEF_CODE = cCode;
        return Model(cLOGON_ID).Retrieves(objArgs, new UID02807AE { MO_NO = cMO_NO, P_DATA = cP_DATA });
    }
    UID02807AE Entity(string cODTP_CODE, string cCOMP_CODE, string cMO_NO = "")
    {
        return new UID02807AE { MO_NO = cMO_NO, ODTP_CODE = cODTP_CODE, COMP_CODE = cCOMP_CODE, MO_ODTP_RMKS = "New agenda" };
    }
    /// <summary>
    /// Returns null when no row exists, since RetrieveEntity then leaves Verified false.
    /// </summary>
    MORHDTMEntity Stored(string cMO_NO)
    {
        MORHDTMEntity objEntity = new MORHDTMEntity { MO_NO = cMO_NO };
        Trans.RetrieveEntity(objEntity);
        return objEntity.Verified ? objEntity : null;
    }
    /// <summary>
    /// Reads the same MORHDTM row into an enum, a nullable int and a nullable DateTime to check
    /// Fill's conversions.
    /// </summary>
    class MeetingRevision : EntityObject
    {
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "MO_NO")]
        public string MO_NO { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ODTP_XREV")]
        public DayOfWeek ODTP_XREV { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZSECURITY_RIGHT")]
        public int? ZSECURITY_RIGHT { get; set; }
        [AttributeMapping(TableName = "MORHDTM", ColumnName = "ZCHG_DATE")]
        public DateTime? ZCHG_DATE { get; set; }
    }
    /// <summary>
    /// Gives "Name:Logistic" pairs joined by commas, in the order the model reported them, or ""
    /// when there were none.
    /// </summary>
    static string Error(UID02807AE objEntity)
    {
        return string.Join(",", objEntity.Exceptions.ConvertAll(objError => objError.Name + ":" + objError.Logistic));
    }

    [Fact]
    public void Browse_Moves_Through_Visible_Meetings_In_Order()
    {
        Assert.Equal("MA1000001", Retrieve("FIRST").MO_NO);
        Assert.Equal("MB2000014", Retrieve("LAST").MO_NO);
        Assert.Equal("MA1000002", Retrieve("NEXT", "MA1000001").MO_NO);
        Assert.Equal("MB2000003", Retrieve("NEXT", "MA1000001", "MB2000002").MO_NO);
        // From MA1000002, NEXT goes to MB2000001, so every MA meeting sorts before the MB ones.
        Assert.Equal("MB2000001", Retrieve("NEXT", "MA1000002").MO_NO);
        Assert.Equal("MA1000002", Retrieve("PREV", "MB2000001").MO_NO);
        Assert.Equal("MA1000001", Retrieve("CANCEL", "MB2000005").MO_NO);
        UID02807AE objEntity = Retrieve("", "MB2000004");
        Assert.Equal("Verified", objEntity.DATA_STATUS_CODE);
        Assert.Equal(new object[] { "MB2000004", "MB", "C02", "Committee 4", "2026/04/01 09:00:00", "HQ" },
            new object[] { objEntity.MO_NO, objEntity.ODTP_CODE, objEntity.COMP_CODE, objEntity.MO_ODTP_RMKS, objEntity.UZADD_DATE, objEntity.USECURITY_CODE1 });
        Assert.Equal("MB2000007", Retrieve("ACTIVETAB", "MB2000007").MO_NO);
        // The same meeting is Unproven for ADMIN but Verified for VIEWER.
        Assert.Equal("Unproven", Retrieve("", "MA1000003").DATA_STATUS_CODE);
        Assert.Equal("Verified", Retrieve("", "MA1000003", cLOGON_ID: "VIEWER").DATA_STATUS_CODE);
        MeetingRevision objRevision = new MeetingRevision { MO_NO = "MA1000002" };
        Trans.RetrieveEntity(objRevision);
        // A NULL ZCHG_DATE becomes null because the property is DateTime?, not DateTime.MinValue.
        Assert.Equal(new object[] { true, DayOfWeek.Monday, 10, null }, new object[] { objRevision.Verified, objRevision.ODTP_XREV, objRevision.ZSECURITY_RIGHT, objRevision.ZCHG_DATE });
    }

    [Fact]
    public void Browse_Past_The_Ends_Says_So()
    {
        Assert.Equal("MO_NO:DataEOF", Error(Retrieve("NEXT", "MB2000014")));
        Assert.Equal("MO_NO:DataBOF", Error(Retrieve("PREV", "MA1000001")));
        // Giving VIEWER a zero right on MORHDTM leaves FIRST with nothing to show, yet LOOKUP
        // reports no error.
        Trans.Execute("INSERT INTO ZZDATPTM (LOGON_ID, TABLE_NAME, SECURITY_RIGHT) VALUES ('VIEWER', 'MORHDTM', 0)");
        Assert.Equal("MO_NO:DataBlank", Error(Retrieve("FIRST", cLOGON_ID: "VIEWER")));
        Assert.Equal("", Error(Retrieve("LOOKUP", cLOGON_ID: "VIEWER")));
    }

    [Fact]
    public void Lookup_Finds_The_First_Match_In_One_Or_Any_Column()
    {
        XEventArgs objArgs = new XEventArgs();
        objArgs.Data["LOOKUP_DATA"] = "budget";
        objArgs.Data["LOOKUP_COLUMN_NAME"] = "MORHDTM.MO_ODTP_RMKS";
        Assert.Equal("MA1000001", Retrieve("LOOKUP", objArgs: objArgs).MO_NO);
        objArgs.Data["LOOKUP_DATA"] = "MB2";
        // "MB2" matches no remark, so the result is Unproven.
        Assert.Equal("Unproven", Retrieve("LOOKUP", objArgs: objArgs).DATA_STATUS_CODE);
        // A semicolon-separated list searches several columns, and the first match is taken.
        objArgs.Data["LOOKUP_COLUMN_NAME"] = ";MORHDTM.MO_NO;MORHDTM.ODTP_STATUS;MORHDTM.ODTP_CODE;MORHDTM.COMP_CODE;MORHDTM.MO_ODTP_RMKS";
        Assert.Equal("MB2000001", Retrieve("LOOKUP", objArgs: objArgs).MO_NO);
        objArgs.Data["LOOKUP_DATA"] = "Committee 12";
        Assert.Equal("MB2000012", Retrieve("LOOKUP", objArgs: objArgs).MO_NO);
    }

    [Fact]
    public void AddNew_Numbers_And_Stamps_The_Meeting()
    {
        UID02807AE objEntity = Model().AddNew(Entity("MA", "C01"));
        Assert.Equal("", Error(objEntity));
        // Numbering continues from the C01/MA counter of 3, so the new meeting is MA1000004 and
        // the next is MA1000005.
        Assert.Equal("MA1000004", objEntity.MO_NO);
        MORHDTMEntity objStored = Stored("MA1000004");
        Assert.Equal(new object[] { "Draft", "MA", "C01", "New agenda", "ADMIN", "HQ", 50 }, new object[] { objStored.ODTP_STATUS, objStored.ODTP_CODE,
            objStored.COMP_CODE, objStored.MO_ODTP_RMKS, objStored.ZADD_USER, objStored.ZSECURITY_CODE1, objStored.ZSECURITY_RIGHT });
        Assert.True((DateTime.Now - objStored.ZADD_DATE).TotalMinutes < 5);
        Assert.Equal("MA1000005", Model().AddNew(Entity("MA", "C01")).MO_NO);
        // The stored NULL reads as "" through Rows and as DateTime.MinValue through Fill.
        Assert.Equal("", Trans.Rows("SELECT ZCHG_DATE FROM MORHDTM WHERE MO_NO = 'MA1000004'")[0]["ZCHG_DATE"]);
        Assert.Equal(DateTime.MinValue, objStored.ZCHG_DATE);
        // With the C01/MB counter row removed, numbering for MB starts again at MB000001.
        Trans.Execute("DELETE FROM ZZHDKYTM WHERE COMP_CODE = 'C01' AND ODTP_CODE = 'MB'");
        Assert.Equal("MB000001", Model().AddNew(Entity("MB", "C01")).MO_NO);
    }

    [Fact]
    public void AddNew_Refuses_Missing_Or_Unknown_Codes()
    {
        Assert.Equal("ODTP_CODE:DataMiss,COMP_CODE:DataNotFd", Error(Model().AddNew(Entity("", "C09"))));
        Assert.Equal("COMP_CODE:DataMiss,ODTP_CODE:DataNotFd", Error(Model().AddNew(Entity("MZ", ""))));
        // Refused adds leave the row count and the counter unchanged.
        Assert.Equal(17, Trans.Rows("SELECT * FROM MORHDTM").Count);
        Assert.Equal(3, Trans.Rows("SELECT * FROM ZZHDKYTM WHERE COMP_CODE = 'C01' AND ODTP_CODE = 'MA'")[0].getInteger("LAST_NO"));
    }

    [Fact]
    public void Update_Stores_Changes_Except_On_Approved_Or_Unknown_Meetings()
    {
        UID02807AE objEntity = Retrieve("", "MA1000001");
        objEntity.MO_ODTP_RMKS = "Budget, revised";
        Assert.Equal("", Error(Model().Update(objEntity)));
        MORHDTMEntity objStored = Stored("MA1000001");
        Assert.Equal(new object[] { "Budget, revised", "ADMIN", "ADMIN" }, new object[] { objStored.MO_ODTP_RMKS, objStored.ZCHG_USER, objStored.ZADD_USER });
        Assert.True((DateTime.Now - objStored.ZCHG_DATE).TotalMinutes < 5);
        // An approved meeting or an unknown MO_NO throws LogisticException instead of filling
        // Exceptions.
        Assert.Equal("Posted", Assert.Throws<LogisticException>(() => Model().Update(Retrieve("", "MA1000002"))).Logistic);
        Assert.Equal("DataNotFd", Assert.Throws<LogisticException>(() => Model().Update(Entity("MA", "C01", "MA9999999"))).Logistic);
        Assert.Equal("MO_NO:DataNotFd", Error(Model().Update(Retrieve("", "MA1000003", cLOGON_ID: "VIEWER"))));
    }

    [Fact]
    public void Delete_Removes_The_Meeting_And_Its_Lines()
    {
        Assert.Equal("", Error(Model().Delete(new UID02807AE { MO_NO = "MA1000001" })));
        Assert.Null(Stored("MA1000001"));
        // Deleting a meeting also removes its MORDTLM lines, and one line of another meeting
        // remains.
        Assert.Empty(Trans.Rows("SELECT * FROM MORDTLM WHERE MO_NO = 'MA1000001'"));
        Assert.Single(Trans.Rows("SELECT * FROM MORDTLM"));
        Assert.Equal("MO_NO:DataMiss", Error(Model().Delete(new UID02807AE())));
        Assert.Equal("MO_NO:DataNotFd", Error(Model().Delete(new UID02807AE { MO_NO = "MA1000003" })));
    }

    [Fact]
    public void Default_And_Verify_Fill_And_Check_Entities_And_Lists()
    {
        UID02807AE objEntity = Model().Default(new UID02807AE { COMP_CODE = "C02" });
        Assert.Equal(new object[] { "MA", "C02", "" }, new object[] { objEntity.ODTP_CODE, objEntity.COMP_CODE, objEntity.MO_ODTP_RMKS });
        List<UID02807AE> objEntitys = Model().Default(new List<UID02807AE> { new UID02807AE(), new UID02807AE { ODTP_CODE = "MB" } });
        Assert.Equal(new[] { "MA", "MB" }, objEntitys.ConvertAll(objItem => objItem.ODTP_CODE));
        // The padded " MA1000001 " comes back trimmed, and an unknown company is flagged only on
        // its own entity.
        objEntitys = Model().Verify(new List<UID02807AE> { Entity("MA", "C01", " MA1000001 "), Entity("MB", "C09", "MB2000001") });
        Assert.Equal(new[] { "MA1000001", "MB2000001" }, objEntitys.ConvertAll(objItem => objItem.MO_NO));
        Assert.Equal(new[] { "", "COMP_CODE:DataNotFd" }, objEntitys.ConvertAll(Error));
    }

    [Fact]
    public void Search_Returns_Matching_Rows_With_Their_Keys()
    {
        // Numbered T/V pairs name a column and the value to match. The pair with the unknown
        // column NO_SUCH does not stop the C01 rows from matching.
        XEventArgs objArgs = new XEventArgs { Top = 20 };
        objArgs.Data["T1"] = "MORHDTM.COMP_CODE";
        objArgs.Data["V1"] = "C01";
        objArgs.Data["T2"] = "MORHDTM.NO_SUCH";
        objArgs.Data["V2"] = "x";
        Wxf objWxf = Model().Search(objArgs, new UID02807AE()).Wxf;
        Assert.Equal(6, objWxf.Columns.Count);
        Assert.Equal(new[] { "MA1000001", "MA1000002", "MA1000003" }, objWxf.Rows.ConvertAll(objRow => objRow["MO_NO"]));
        // PK_DATA is a Base64 key string that Spliter splits back into MO_NO.
        Spliter objSpliter = new Spliter(objWxf.Rows[1]["PK_DATA"]) { DecodeBase64 = true };
        objSpliter.Split();
        Assert.Equal("MA1000002", objSpliter["MO_NO"]);
        Assert.Equal(12, Model().Search(new XEventArgs { Top = 12 }, new UID02807AE()).Wxf.Rows.Count);
        // A value with a quote and a backslash matches nothing instead of raising an error.
        objArgs.Data["V1"] = "C0'1\\";
        Assert.Empty(Model().Search(objArgs, new UID02807AE()).Wxf.Rows);
    }

    [Fact]
    public void Rights_Refuse_Each_Call()
    {
        Assert.Equal("UID02807A:NotAddnewRight", Error(Model("VIEWER").AddNew(Entity("MA", "C01"))));
        Assert.Equal("UID02807A:NotUpdateRight", Error(Model("VIEWER").Update(Entity("MA", "C01", "MA1000001"))));
        Assert.Equal("UID02807A:NotDeleteRight", Error(Model("VIEWER").Delete(Entity("MA", "C01", "MA1000001"))));
        Assert.Equal("UID02807A:NotAccessRight", Error(Retrieve("FIRST", cLOGON_ID: "NOBODY")));
        Assert.Equal("UID02807A:NotAccessRight", Error(Model("NOBODY").Search(new XEventArgs(), new UID02807AE())));
        // None of the refused calls changed the stored meeting.
        Assert.NotNull(Stored("MA1000001"));
    }
}
