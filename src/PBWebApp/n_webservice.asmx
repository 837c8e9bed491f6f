<%@ WebService Language="C#" Class="PBWebApp.n_webservice" %>
