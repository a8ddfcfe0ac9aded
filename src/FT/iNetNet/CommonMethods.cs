/*
 * Checks a gateway response's HMAC-SHA256 checksum, logs the outcome to the PG log, and, if it
 * matches, builds an HTML-encoded status summary with selected reference fields.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Configuration;

namespace FT.iNetNet
{
    public static class CommonMethods
    {
        public static string ProcessBankResponse(string strPage, string strGateway, NameValueCollection sArray, string strUrlReferrer)
        {
            string strCheckSum;
            // The key comes from the app setting named by the gateway prefix plus CheckSumKey, so
            // a gateway of PG1 reads PG1CheckSumKey.
            using (HMACSHA256 pHmac = new HMACSHA256(Encoding.UTF8.GetBytes(WebConfigurationManager.AppSettings[strGateway + "CheckSumKey"])))
            {
                // BitConverter yields uppercase hex with dashes, so the dashes are removed and the
                // comparison below must ignore case.
                strCheckSum = BitConverter.ToString(pHmac.ComputeHash(Encoding.UTF8.GetBytes(sArray["CheckSumParam"]))).Replace("-", "");
            }
            bool pVerified = string.Equals(strCheckSum, sArray["CheckSum"], StringComparison.OrdinalIgnoreCase);
            LogWriter.WriteLog(strPage, "ProcessBankResponse", strGateway + " " + sArray["TxnReferenceNo"] + " " + sArray["AuthStatus"] + " CheckSum " + (pVerified ? "valid" : "invalid") + " " + strUrlReferrer, "PG");
            if (!pVerified)
            {
                return "Transaction could not be verified, Please contact administrator";
            }
            string strStatus = "Transaction failed: " + sArray["ErrorDescription"];
            // 0300 means success and 0002 means pending; any other code keeps the failure text
            // with ErrorDescription.
            if (sArray["AuthStatus"] == "0300")
            {
                strStatus = "Transaction successful";
            }
            else if (sArray["AuthStatus"] == "0002")
            {
                strStatus = "Transaction pending";
            }
            // The status and field values are HTML-encoded; only the fixed labels and line breaks
            // are raw markup.
            StringBuilder pHtml = new StringBuilder(HttpUtility.HtmlEncode(strStatus));
            foreach (string strName in new string[] { "TxnReferenceNo", "BillDeskRefNo", "BankReferenceNo", "TxnAmount", "TxnDate" })
            {
                pHtml.Append("<br />" + strName + ": " + HttpUtility.HtmlEncode(sArray[strName]));
            }
            return pHtml.ToString();
        }
    }
}
