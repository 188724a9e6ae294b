<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ComTypeManage.aspx.cs" Inherits="manage_Component_ComTypeManage" %>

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
        <div class="gr_navbox">
            子类组件管理
            <a href="AddComChild.aspx">添加子类</a>
            <a href="ComClassManage.aspx">分类管理</a>
        </div>

        <!--S 子类列表-->
        <table class="table table-striped table-bordered table-hover" style="width: 100%;">
            <thead>
            <tr>
                <th scope="col" align="center" style="width: 40px;">编号</th>
                <th scope="col" align="center">子类名称</th>
                <th scope="col" align="center">所属分类</th>
                <th scope="col" align="center" style="width: 60px;">排序</th>
                <th scope="col" align="left">说明</th>
                <th scope="col" align="center">操作</th>
            </tr>
            </thead>
            <tbody>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td align="center"><%# Eval("ClassID") %></td>
                        <td align="center"><%# Eval("ClassTitle") %></td>
                        <td align="center"><%# GetParentTitle(Convert.ToInt32(Eval("ParentID"))) %></td>
                        <td align="center"><%# Eval("OrderNum") %></td>
                        <td align="left"><%# Eval("explain") %></td>
                        <td align="center">
                            <a href="AddComChild.aspx?menu=edit&id=<%# Eval("ClassID") %>">修改</a>
                            <a href="?menu=delete&id=<%# Eval("ClassID") %>" onclick="return confirm('确认删除该子类？');">删除</a>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
            </tbody>
        </table>
        <!--E 子类列表-->
    </form>
</body>
</html>
