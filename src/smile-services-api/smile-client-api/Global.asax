<%@ Application Inherits="smile_appgolive_api.WebApiApplication" Language="C#" %>
