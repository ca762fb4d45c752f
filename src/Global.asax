<%@ Application Inherits="BootstrapBrander.MvcApplication" %>
