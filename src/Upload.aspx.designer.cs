namespace WebApplication1
{
    public partial class Upload
    {
        //the page's server-side form
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
