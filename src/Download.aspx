<%@ Page Language="C#" CodeBehind="Download.aspx.cs" Inherits="WebApplication1.Download" %>
<form id="form1" runat="server"></form>
