public partial class PaymentGateway_ResultBILL
{
    protected global::System.Web.UI.HtmlControls.HtmlHead HEAD1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divBILLTransactionStatus;

    protected global::System.Web.UI.HtmlControls.HtmlTextArea lblBILLTransactionStatus;

    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
}
