<%@ Application Inherits="HelpDesk.MvcApplication" Language="C#" %>
