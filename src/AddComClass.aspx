<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddComClass.aspx.cs" Inherits="manage_Component_AddComClass" %>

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
            <asp:Literal ID="Literal1" runat="server">添加分类组件</asp:Literal>
            <a href="ComClassManage.aspx"> 返回</a>
        </div>

    <!--S 分类基本信息-->
    <dl class="tbox">
        <dt class="tboxdt">
            <asp:Label ID="LblTitle" runat="server">添加分类组件</asp:Label>
        </dt>
        <dd>
            <table cellspacing="0" cellpadding="0" width="100%" align="center" border="0"
                class="text">
                <tr class="tdbg">
                    <td class="tdbgleft" style="text-align: right;">分类名称：</td>
                    <td colspan="3">
                        <asp:TextBox ID="txt_Name" runat="server" CssClass="textbox" Width="220px"></asp:TextBox>
                    </td>
                </tr>
                <tr class="tdbg">
                    <td class="tdbgleft" style="text-align: right;">排序：</td>
                    <td colspan="3">
                        <asp:TextBox ID="txt_OrderNum" runat="server" CssClass="textbox" Width="60px"></asp:TextBox>
                    </td>
                </tr>
                <tr class="tdbg">
                    <td class="tdbgleft" style="text-align: right;">说明：</td>
                    <td colspan="3">
                        <asp:TextBox ID="txt_Remark" runat="server" CssClass="textbox" Width="220px" TextMode="MultiLine"></asp:TextBox>
                    </td>
                </tr>
                <tr class="tdbg">
                    <td height="25" colspan="4" align="center">&nbsp;<asp:Button ID="btnSave" runat="server" CssClass="buttonface" OnClick="Button2_Click"
                        Text="添加分类组件" />
                    </td>
                </tr>
            </table>
        </dd>
    </dl>
   <!--E 分类基本信息-->
    </form>
</body>
</html>
