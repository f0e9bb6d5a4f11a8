<%@ Page Language="C#" Inherits="AjaxMethods_ListMethods" %>
