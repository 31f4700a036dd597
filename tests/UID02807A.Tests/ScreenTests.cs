/*
 * Renders the UID02807A page in-process and checks the HTML it writes. Page builds an HttpContext
 * whose query string carries the ZZLiveBlock value, which the rights tests vary, plus any form
 * fields. It makes that context current, runs UID02807AUI.ProcessRequest, and returns the response
 * text. Post adds the postback flag. Value, Editable, Errors and Rows read fields, read-only
 * state, error paragraphs and grid rows from the markup with regular expressions. Tests that add a
 * meeting through the page delete it again through the page.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject.Util;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

public class ScreenTests
{
    static ScreenTests()
    {
        // Mono's System.Web swaps in the web configuration, which has no site here: the tests keep App.config.
        RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
        // ChangeConfigurationSystem and ClientConfigurationSystem are not public, so they are
        // reached by reflection. The true argument lets Activator call the non-public constructor.
        Type objType = typeof(ConfigurationManager);
        objType.GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,
            new object[] { Activator.CreateInstance(objType.Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true) });
    }
    static string Page(string cQuery, string cLiveBlock = "LB-ADMIN")
    {
        StringWriter objWriter = new StringWriter();
        // The query string stands in for both the GET parameters and the posted form fields.
        HttpContext objContext = new HttpContext(new HttpRequest("", "http://localhost/UID02807A.aspx", "ZZLiveBlock=" + cLiveBlock + "&" + cQuery),
            new HttpResponse(objWriter));
        // Current must be set, since ZZGeneral.XRequest reads the request from it.
        HttpContext.Current = objContext;
        new UID02807AUI().ProcessRequest(objContext);
        return objWriter.ToString();
    }
    static string Post(string cQuery, string cLiveBlock = "LB-ADMIN")
    {
        return Page("IsPostBack=Y&" + cQuery, cLiveBlock);
    }
    static string Value(string cHtml, string cName)
    {
        // Matches an element whose name comes before its value in the same tag and HTML-decodes
        // the value. Failing that, it takes the text of the element with that id, and gives ""
        // when neither is found.
        Match objMatch = Regex.Match(cHtml, "name=\"" + cName + "\"[^>]*?value=\"([^\"]*)\"");
        return objMatch.Success ? HttpUtility.HtmlDecode(objMatch.Groups[1].Value) : Regex.Match(cHtml, "id=\"" + cName + "\"[^>]*>([^<]*)<").Groups[1].Value;
    }
    static bool Editable(string cHtml, string cName)
    {
        // Only a readonly attribute after the name in the same tag counts, so a field that is
        // absent reads as editable.
        return !Regex.IsMatch(cHtml, "name=\"" + cName + "\"[^>]*readonly");
    }
    static string Errors(string cHtml)
    {
        // Error paragraphs are joined with "|", and the result is "" when there are none.
        return string.Join("|", Regex.Matches(cHtml, "<p class=\"error\">([^<]*)</p>").Cast<Match>().Select(objMatch => objMatch.Groups[1].Value));
    }
    static int Rows(string cHtml)
    {
        // Only clickable data rows are counted; header rows have no onclick.
        return Regex.Matches(cHtml, "<tr onclick").Count;
    }
    static string Pk(string cMO_NO)
    {
        // Builds a key in the same Base64 "MO_NO=..." form the grid uses in its row links and in
        // ZZEventOpts.
        return ZZGeneral.Base64Encoder("MO_NO=" + cMO_NO);
    }

    [Fact]
    public void Open_Shows_Form_Toolbar_Lookup_And_Grid()
    {
        string strHtml = Page("");
        Assert.Equal("MA1000001", Value(strHtml, "Txt_MORHDTM_MO_NO"));
        Assert.Contains("<th>Meeting No.</th>", strHtml);
        Assert.Contains("Meeting agenda approval</a>", strHtml);
        Assert.Contains("onclick=\"ZZPost('RETRIEVE|NEXT','VIEW')\">Next</button>", strHtml);
        Assert.DoesNotContain(">Save</button>", strHtml);
        Assert.Contains("name=\"Txt_Quick_Search\"", strHtml);
        Assert.Contains("<th>Meeting room</th>", strHtml);
        Assert.Equal("HQ", Value(strHtml, "Txt_MORHDTM_USECURITY_CODE1"));
        Assert.False(Editable(strHtml, "Txt_MORHDTM_MO_NO") || Editable(strHtml, "Txt_MORHDTM_ODTP_CODE") || Editable(strHtml, "Txt_MORHDTM_MO_ODTP_RMKS"));
        // One grid page shows 15 rows, and there is a link to page 2.
        Assert.Equal(15, Rows(strHtml));
        Assert.Contains("ZZPage('Wxf',2)", strHtml);
        Assert.Contains("class=\"ZZPointer\"", strHtml);
        Assert.Equal("MB2000003", Value(Page("lnk_MORHDTM_MO_NO=MB2000003"), "Txt_MORHDTM_MO_NO"));
        // On a postback the posted MO_NO wins over the lnk_ value.
        Assert.Equal("MA1000001", Value(Post("lnk_MORHDTM_MO_NO=MB2000003&Txt_MORHDTM_MO_NO=MA1000001"), "Txt_MORHDTM_MO_NO"));
    }

    [Fact]
    public void Browse_Moves_And_Says_When_Past_The_End()
    {
        Assert.Equal("MA1000002", Value(Post("ZZEventArgs=RETRIEVE|NEXT&ZZEventStatus=VIEW&Txt_MORHDTM_MO_NO=MA1000001"), "Txt_MORHDTM_MO_NO"));
        Assert.Equal("MB2000014", Value(Post("ZZEventArgs=RETRIEVE|LAST&ZZEventStatus=VIEW"), "Txt_MORHDTM_MO_NO"));
        string strHtml = Post("ZZEventArgs=RETRIEVE|NEXT&ZZEventStatus=VIEW&Txt_MORHDTM_MO_NO=MB2000014");
        // Going past the end shows DataEOF and keeps the last meeting on screen.
        Assert.Equal("MO_NO: End of data DataEOF", Errors(strHtml));
        Assert.Equal("MB2000014", Value(strHtml, "Txt_MORHDTM_MO_NO"));
    }

    [Fact]
    public void Lookup_Shows_The_First_Match_And_Filters_The_Grid()
    {
        // ZZLOOKUP_ANY_COLUMN searches every column. The grid then shows only the 6 matching rows,
        // and the search text is kept.
        string strHtml = Post("ZZEventArgs=RETRIEVE|LOOKUP&ZZEventStatus=VIEW&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Search=Committee 1");
        Assert.Equal("MB2000001", Value(strHtml, "Txt_MORHDTM_MO_NO"));
        Assert.Equal(6, Rows(strHtml));
        Assert.Equal("Committee 1", Value(strHtml, "Txt_Quick_Search"));
        // The lookup state travels in ZZPanels, so ACTIVETAB keeps both the meeting and the search
        // text.
        strHtml = Post("ZZEventArgs=RETRIEVE|ACTIVETAB&ZZEventStatus=VIEW&ZZPanels=" + HttpUtility.UrlEncode(Value(strHtml, "ZZPanels")));
        Assert.Equal("MB2000001", Value(strHtml, "Txt_MORHDTM_MO_NO"));
        Assert.Equal("Committee 1", Value(strHtml, "Txt_Quick_Search"));
        strHtml = Post("ZZEventArgs=RETRIEVE|LOOKUP&ZZEventStatus=VIEW&Txt_Quick_Search=MB2000005");
        Spliter objPanels = new Spliter(Value(strHtml, "ZZPanels")) { DecodeBase64 = true };
        objPanels.Split();
        // With no Txt_Quick_Field posted, the stored column is "".
        Assert.Equal(new[] { "MB2000005", "MB2000005", "" }, new[] { Value(strHtml, "Txt_MORHDTM_MO_NO"), objPanels["UID02807A.lookup"], objPanels["UID02807A.column"] });
    }

    [Fact]
    public void Pickup_Shows_The_Row_And_Pages_The_Grid()
    {
        string strHtml = Post("ZZEventArgs=RETRIEVE|PICKUP&ZZEventStatus=VIEW&Wxf_PAGE=2&ZZEventOpts=" + HttpUtility.UrlEncode(Pk("MB2000014")));
        Assert.Equal("MB2000014", Value(strHtml, "Txt_MORHDTM_MO_NO"));
        // The grid is on page 2, so the first meeting's row link is not present, while the picked
        // row is clickable.
        Assert.InRange(Rows(strHtml), 2, 15);
        Assert.DoesNotContain(Pk("MA1000001"), strHtml);
        Assert.Contains("<tr onclick=\"ZZPost('RETRIEVE|PICKUP','VIEW','" + Pk("MB2000014") + "')\" class=\"ZZPointer\">", strHtml);
    }

    [Fact]
    public void New_Save_Adds_A_Numbered_Meeting_Or_Keeps_The_Input()
    {
        // DEFAULT in ADDNEW fills the codes and the company name and leaves the form editable.
        string strHtml = Post("ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW");
        Assert.Equal(new[] { "MA", "C01", "Ixlelin Bangkok", "ADDNEW" }, new[] { Value(strHtml, "Txt_MORHDTM_ODTP_CODE"),
            Value(strHtml, "Txt_MORHDTM_COMP_CODE"), Value(strHtml, "Txt_MORHDTM_COMP_CODE_XREF"), Value(strHtml, "ZZVIEW_STATUS_CODE") });
        Assert.True(Editable(strHtml, "Txt_MORHDTM_ODTP_CODE") && Editable(strHtml, "Txt_MORHDTM_MO_ODTP_RMKS"));
        Assert.Contains("<option value=\"MB\">Committee meeting</option>", strHtml);
        Assert.Contains(">Save</button>", strHtml);
        strHtml = Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_MORHDTM_ODTP_CODE=&Txt_MORHDTM_COMP_CODE=C02&Txt_MORHDTM_MO_ODTP_RMKS=Kept");
        Assert.Equal("ODTP_CODE: is required ", Errors(strHtml));
        Assert.Equal(new[] { "Kept", "ADDNEW" }, new[] { Value(strHtml, "Txt_MORHDTM_MO_ODTP_RMKS"), Value(strHtml, "ZZVIEW_STATUS_CODE") });
        // 81 characters are more than the remarks column holds, and the database's error text is
        // shown.
        strHtml = Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_MORHDTM_ODTP_CODE=MB&Txt_MORHDTM_COMP_CODE=C01&Txt_MORHDTM_MO_ODTP_RMKS=" + new string('x', 81));
        Assert.StartsWith("UID02807A: The request failed Data too long", Errors(strHtml));
        strHtml = Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_MORHDTM_ODTP_CODE=MB&Txt_MORHDTM_COMP_CODE=C01&Txt_MORHDTM_MO_ODTP_RMKS=Added");
        Assert.Matches("^MB1\\d{6}$", Value(strHtml, "Txt_MORHDTM_MO_NO"));
        Assert.Equal(new[] { "", "Draft", "VIEW", "ADMIN" }, new[] { Errors(strHtml), Value(strHtml, "Txt_MORHDTM_ODTP_STATUS"),
            Value(strHtml, "ZZVIEW_STATUS_CODE"), Value(strHtml, "Txt_MORHDTM_UZADD_USER") });
        string strMO_NO = Value(strHtml, "Txt_MORHDTM_MO_NO");
        Assert.Equal("Added", Value(Page("lnk_MORHDTM_MO_NO=" + strMO_NO), "Txt_MORHDTM_MO_ODTP_RMKS"));
        // Removes the meeting this test added.
        Post("ZZEventArgs=DELETE&ZZEventStatus=VIEW&Txt_MORHDTM_MO_NO=" + strMO_NO);
    }

    [Fact]
    public void Edit_Save_Changes_Remarks_Except_On_Approved()
    {
        string strHtml = Post("ZZEventArgs=RETRIEVE&ZZEventStatus=UPDATE&Txt_MORHDTM_MO_NO=MB2000009");
        Assert.True(Editable(strHtml, "Txt_MORHDTM_MO_ODTP_RMKS") && !Editable(strHtml, "Txt_MORHDTM_ODTP_CODE"));
        Assert.Equal("UPDATE", Value(strHtml, "ZZVIEW_STATUS_CODE"));
        Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_MORHDTM_MO_NO=MB2000009&Txt_MORHDTM_ODTP_CODE=MB&Txt_MORHDTM_COMP_CODE=C02&Txt_MORHDTM_MO_ODTP_RMKS=Edited");
        Assert.Equal("Edited", Value(Page("lnk_MORHDTM_MO_NO=MB2000009"), "Txt_MORHDTM_MO_ODTP_RMKS"));
        strHtml = Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_MORHDTM_MO_NO=MA1000002&Txt_MORHDTM_ODTP_CODE=MA&Txt_MORHDTM_COMP_CODE=C01");
        Assert.Equal("MO_NO: is approved and cannot be changed MA1000002", Errors(strHtml));
    }

    [Fact]
    public void Delete_Removes_The_Meeting_And_Shows_The_Next()
    {
        string strHtml = Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_MORHDTM_ODTP_CODE=MA&Txt_MORHDTM_COMP_CODE=C02");
        string strMO_NO = Value(strHtml, "Txt_MORHDTM_MO_NO");
        strHtml = Post("ZZEventArgs=DELETE&ZZEventStatus=VIEW&Txt_MORHDTM_MO_NO=" + strMO_NO);
        // After the delete, the page shows MB2000001 with no error.
        Assert.Equal(new[] { "", "MB2000001" }, new[] { Errors(strHtml), Value(strHtml, "Txt_MORHDTM_MO_NO") });
        // A deleted meeting opens with empty fields.
        Assert.Equal("", Value(Page("lnk_MORHDTM_MO_NO=" + strMO_NO), "Txt_MORHDTM_ODTP_CODE"));
    }

    [Fact]
    public void Cancel_And_User_Events_Return_To_View()
    {
        // CANCEL shows the first meeting and returns to VIEW.
        string strHtml = Post("ZZEventArgs=RETRIEVE|CANCEL&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=UPDATE&Txt_MORHDTM_MO_NO=MB2000002");
        Assert.Equal(new[] { "MA1000001", "VIEW" }, new[] { Value(strHtml, "Txt_MORHDTM_MO_NO"), Value(strHtml, "ZZVIEW_STATUS_CODE") });
        strHtml = Post("ZZEventArgs=USERDEF|APPROVE&ZZEventStatus=VIEW&Txt_MORHDTM_MO_NO=MB2000002&Txt_MORHDTM_MO_ODTP_RMKS=Posted remarks");
        // APPROVE shows the posted values back without an error.
        Assert.Equal(new[] { "MB2000002", "Posted remarks", "" }, new[] { Value(strHtml, "Txt_MORHDTM_MO_NO"), Value(strHtml, "Txt_MORHDTM_MO_ODTP_RMKS"), Errors(strHtml) });
    }

    [Fact]
    public void Rights_Show_Refusals()
    {
        string strHtml = Post("ZZEventArgs=SAVE&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_MORHDTM_ODTP_CODE=MA&Txt_MORHDTM_COMP_CODE=C01", "LB-VIEWER");
        Assert.Equal("UID02807A: You have no right to add ", Errors(strHtml));
        // VIEWER's page does not include the USECURITY_CODE1 field.
        Assert.DoesNotContain("Txt_MORHDTM_USECURITY_CODE1", strHtml);
        Assert.Equal("UID02807A: You have no right to delete ", Errors(Post("ZZEventArgs=DELETE&ZZEventStatus=VIEW&Txt_MORHDTM_MO_NO=MB2000003", "LB-VIEWER")));
        strHtml = Page("", "LB-NOBODY");
        Assert.Equal(new[] { "UID02807A: You have no right to open this screen ", "" }, new[] { Errors(strHtml), Value(strHtml, "Txt_MORHDTM_MO_NO") });
    }
}
