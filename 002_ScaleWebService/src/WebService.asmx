<%@ WebService Language="C#" CodeBehind="WebService.asmx.cs" Class="ScaleWebService.WebService" %>
