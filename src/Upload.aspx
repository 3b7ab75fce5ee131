<%@ Page Language="C#" CodeBehind="Upload.aspx.cs" Inherits="WebApplication1.Upload" %>
<form id="form1" runat="server"></form>
