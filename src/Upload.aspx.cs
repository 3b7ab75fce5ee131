using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net;
using System.IO;
using System.Xml;


namespace WebApplication1
{
    public partial class Upload : System.Web.UI.Page
    {
        //this method checks if the client request contains posted files,
        //and sends each of them to the service
        protected void Page_Load(object sender, EventArgs e)
        {
            string jobID = "";
            if (Request.Files.Count > 0)
            {
                string settingsName = Request.Form["cmbSettings"];
                jobID = ProcessPostedFile(Request.Files[0], settingsName);
            }
            //redirect to HTML page showing status of the job,
            //adding the just uploaded job ID to query string
            string url = "AutoOCRDemo.htm?jobid=" + jobID;
            Response.Redirect(url);

        }

        //sends the posted file to the Document Conversion Service, 
        //returns the generated ID of the conversion job
        protected string ProcessPostedFile(HttpPostedFile postedFile, string settingsName)
        {
            try
            {
                //obtain the file name's extension
                string fileExtension = Path.GetExtension(postedFile.FileName);
                string extensionWithoutDot = fileExtension.TrimStart(new char[] { '.' });
                //read the input stream of the posted file
                byte[] fileBytes = new byte[postedFile.ContentLength];
                postedFile.InputStream.Read(fileBytes, 0, fileBytes.Length);
                string uploadJobUrl = ConfigurationManager.AppSettings["AutoOCRBaseUrl"] + "UploadJobEx?ext=" + HttpUtility.UrlEncode(extensionWithoutDot) + 
                    "&settingsName=" + HttpUtility.UrlEncode(settingsName);
                //create web client object
                WebClient webClient = new WebClient();
                //notify the server of the input file format
                webClient.Headers.Add(HttpRequestHeader.ContentType, "file/ext");
                //make request to web service and obtain the response
                byte[] webResponse = webClient.UploadData(uploadJobUrl, "PUT", fileBytes);
                //read xml web response
                XmlDocument xmlWebResponse = new XmlDocument();
                xmlWebResponse.LoadXml(System.Text.Encoding.ASCII.GetString(webResponse));
                if (xmlWebResponse.DocumentElement.Name == "UploadJobExResponse")
                    return xmlWebResponse.GetElementsByTagName("a:JobGuid")[0].InnerText;
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
