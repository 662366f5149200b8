<%@ Application Language="C#" Inherits="DraleVel.MvcApplication" %>
