<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ComponentGurid.aspx.cs" Inherits="manage_Component_ComponentGurid" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <link href="../../App_Themes/AdminDefaultTheme/@SetColor.css" rel="stylesheet" type="text/css" />
    <link href="../../App_Themes/AdminDefaultTheme/New_css/Style.css" rel="stylesheet" type="text/css" />
    <link href="../../App_Themes/AdminDefaultTheme/New_css/magicplus.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="gr_navbox">组件管理导航</div>
        <dl class="tbox">
            <dt class="tboxdt">组件管理</dt>
            <dd>
                <ul>
                    <li><a href="Component.aspx">组件管理</a>：添加、修改、启用、屏蔽和删除组件</li>
                    <li><a href="ComClassManage.aspx">分类组件管理</a>：管理顶级分类</li>
                    <li><a href="ComTypeManage.aspx">子类组件管理</a>：管理各分类下的子类</li>
                </ul>
            </dd>
        </dl>
    </form>
</body>
</html>
