namespace WebApplication1
{
    public partial class Download
    {
        //the page's server-side form
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
