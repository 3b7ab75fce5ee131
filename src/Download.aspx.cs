using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net;

namespace WebApplication1
{
    public partial class Download : System.Web.UI.Page
    {
        //called when the page loads
        protected void Page_Load(object sender, EventArgs e)
        {
            //get request parameters
            string jobID = Request.QueryString["jobID"];
            int index = int.Parse(Request.QueryString["index"]);
            //construct the web service URL to download 
            //conversion output 
            string urlGetResult = ConfigurationManager.AppSettings["AutoOCRBaseUrl"]+"GetResultEx?jobID=" + HttpUtility.UrlEncode(jobID) + "&index=" + index.ToString()+"&removeFile=True";

            //create a web client
            WebClient webClient = new WebClient();
            //download output PDF file
            byte[] resultFile = webClient.DownloadData(urlGetResult);
            //set content type to PDF
            Response.ContentType = "application/pdf";
            Response.AppendHeader("Content-Disposition", "attachment; filename=result_" + jobID.ToString()+ "_"+ index.ToString()+ ".pdf");

            //send the output file to client browser
            Response.OutputStream.Write(resultFile, 0, resultFile.Length);
            Response.End();

        }
    }
}
