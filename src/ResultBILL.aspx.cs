/*
 * Handles the payment gateway's return on first load. It reads a pipe-delimited "msg" value from
 * the posted form, or from the query string when nothing is posted. Fixed positions of that value
 * are mapped into named fields and handed to the shared bank-response processor, whose returned
 * HTML fills the status div. Short messages show an error text, and any exception is logged before
 * redirecting to Error.aspx.
 */
using System;

public partial class PaymentGateway_ResultBILL : FT.BasePageUI
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            try
            {
                System.Collections.Specialized.NameValueCollection pcolQueryString = Request.Form;

                System.Collections.Specialized.NameValueCollection sArray = new System.Collections.Specialized.NameValueCollection();
                string txtMsg = string.Empty;
                // With no posted fields, the query string is tried instead; txtMsg stays empty
                // unless it holds a non-empty msg.
                if (pcolQueryString.Count != 0)
                {                   
                    FT.LogWriter.WriteLog("ResultBILL.aspx", "Page_Load", pcolQueryString.ToString(), "PG");
                    txtMsg = this.GetValue(pcolQueryString, "msg");
                }
                else
                {                    
                    FT.LogWriter.WriteLog("ResultBILL.aspx", "Page_Load ELSE", Request.QueryString.ToString() + "*" + Convert.ToString(Request.QueryString["msg"] ?? string.Empty).Length, "PG");
                    if (Request.QueryString["msg"] != null && Convert.ToString(Request.QueryString["msg"]).Length > 0)
                    {
                        txtMsg = Convert.ToString(Request.QueryString["msg"]);
                    }
                }

                string[] spilReceivedString = txtMsg.Split('|');

                // Index 25 is the highest position read, so at least 26 segments are needed. An
                // empty message splits into one segment and takes the error branch.
                if (spilReceivedString != null && spilReceivedString.Length > 25)
                {
                    sArray.Add("MerchantID", spilReceivedString[0].Trim());
                    sArray.Add("BillDeskRefNo", spilReceivedString[2].Trim());
                    sArray.Add("BankReferenceNo", spilReceivedString[3].Trim());
                    sArray.Add("TxnAmount", spilReceivedString[4].Trim());
                    sArray.Add("TxnDate", spilReceivedString[13].Trim());
                    sArray.Add("AuthStatus", spilReceivedString[14].Trim());
                    sArray.Add("Product", spilReceivedString[16].Trim());
                    sArray.Add("TxnReferenceNo", spilReceivedString[1].Trim());
                    sArray.Add("AccountNo", spilReceivedString[19].Trim());
                    sArray.Add("ErrorDescription", spilReceivedString[24].Trim());
                    sArray.Add("CheckSum", spilReceivedString[25].Trim());
                    // Everything before the last '|' is kept, so "a|b|c" gives "a|b", which is the
                    // message without its final segment.
                    sArray.Add("CheckSumParam", txtMsg.Substring(0, (txtMsg.LastIndexOf('|'))));
                    divBILLTransactionStatus.InnerHtml = FT.iNetNet.CommonMethods.ProcessBankResponse("ResultBILL.aspx", "BILL", sArray, Convert.ToString(Request.UrlReferrer));
                }
                else
                {
                    divBILLTransactionStatus.InnerHtml = "Error occurred, Please contact administrator";
                }

            }
            catch (Exception ex)
            {
                FT.LogWriter.WriteLog("ResultBILL.aspx", "Page_Load", ex.Message, "PG");
                // Passing false leaves the current response running instead of ending it at once.
                Response.Redirect("Error.aspx", false);
            }



        }

    }
    /// <summary>
    /// Returns null when the key is absent; Page_Load's Split then throws, and that path ends in
    /// the catch block.
    /// </summary>
    public string GetValue(System.Collections.Specialized.NameValueCollection pcolQueryString, string strpName)
    {
        string strValue = "";

        strValue = pcolQueryString[strpName];
        return strValue;
    }
}
