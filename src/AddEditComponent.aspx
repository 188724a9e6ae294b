<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddEditComponent.aspx.cs" Inherits="manage_Component_AddEditComponent" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <link href="../../App_Themes/AdminDefaultTheme/@SetColor.css" rel="stylesheet" type="text/css" />
    <link href="../../App_Themes/AdminDefaultTheme/New_css/Style.css" rel="stylesheet" type="text/css" />
    <link href="../../App_Themes/AdminDefaultTheme/New_css/magicplus.css" rel="stylesheet" type="text/css" />
    <script src="/JS/Common.js"></script>
    <script src="/JS/comp/iframe.js"></script>
    <script src="/dist/js/jquery.js"></script>
    <script src="/JS/ZL_Dialog.js" type="text/javascript"></script>
    <link href="/dist/ligerUI/skins/Gray/css/all.css" rel="stylesheet" />
    <script src="/dist/ligerUI/js/ligerui.all.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div class="gr_navbox">
            <asp:Literal ID="Literal1" runat="server">添加组件</asp:Literal>
            <a href="Component.aspx"> 返回</a>
        </div>

    <!--S 组件基本信息-->
    <dl class="tbox">
        <dt class="tboxdt">
            <asp:Literal ID="LTitle" runat="server">添加组件</asp:Literal>
        </dt>
        <dd>
            <table cellspacing="0" cellpadding="0" width="100%" align="center" border="0"
                class="text">
                <tr class="tdbg">
                    <td class="tdbgleft" style="text-align: right;" >组件标题：</td>
                    <td colspan="3">
                        <asp:TextBox ID="TxtName" runat="server" CssClass="textbox" Width="220px" ></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TxtName"
                            Display="Dynamic" ErrorMessage="组件名称不能为空！">*</asp:RequiredFieldValidator>
                    </td>
                </tr>
                <tr class="tdbg">
                    <td class="tdbgleft" style="text-align: right;">文件地址：</td>
                    <td colspan="3">
                        <asp:TextBox ID="TxtUrl" runat="server" CssClass="textbox" Width="220px" ></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TxtUrl"
                            Display="Dynamic" ErrorMessage="组件地址不能为空！">*</asp:RequiredFieldValidator>
                    </td>
                </tr>
                <tr class="tdbg">
                    <td class="tdbgleft" style="text-align: right;">ICON图标：</td>
                    <td colspan="3" style="height: 89px">
                        <span id="selTitle">
                            <asp:TextBox ID="txtIcon" runat="server" CssClass="textbox" Width="220px"></asp:TextBox>
                        </span>
                        <iframe src="UserUpload.aspx?fileID=Icon" frameborder="0" scrolling="no" style="width: 100%; height: 60px;"></iframe>
                        <asp:HiddenField ID="HdnModelId" runat="server" />
                    </td>
                </tr>
                <tr class="tdbg">
                    <td height="25" colspan="4" align="center">&nbsp;<asp:Button ID="EBtnSubmit" runat="server" CssClass="buttonface" OnClick="EBtnSubmit_Click"
                        Text="提 交" />
                    </td>
                </tr>
            </table>
        </dd>
    </dl>
   <!--E 组件基本信息-->
    </form>
</body>
</html>
