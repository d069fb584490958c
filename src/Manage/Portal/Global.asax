<%@ Application Inherits="Manage.Portal.MvcApplication" Language="C#" %>
