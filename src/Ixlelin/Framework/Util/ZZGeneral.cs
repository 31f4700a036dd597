/*
 * Static helpers: UTF-8 Base64 text, the DbName app setting, and a named value from the current
 * HTTP request, with a missing value read as "".
 */
using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"];
        }
        public static string XRequest(string cName)
        {
            return HttpContext.Current.Request[cName] ?? "";
        }
    }
}
