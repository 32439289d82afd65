<%@ Application Inherits="PGPWebmail.MvcApplication" Language="C#" %>
