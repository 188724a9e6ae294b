<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Component.aspx.cs" Inherits="manage_Component_Component" EnableSessionState="True" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <link href="../../App_Themes/AdminDefaultTheme/@SetColor.css" rel="stylesheet" type="text/css" />
    <link href="../../App_Themes/AdminDefaultTheme/New_css/Style.css" rel="stylesheet" type="text/css" />
    <link href="../../App_Themes/AdminDefaultTheme/New_css/magicplus.css" rel="stylesheet" type="text/css" />
    <script src="/dist/js/jquery.js"></script>
    <script src="/JS/Common.js"></script>
    <script src="/JS/comp/iframe.js"></script>
    <script src="/JS/ZL_Dialog.js" type="text/javascript"></script>
    <link href="/dist/ligerUI/skins/Gray/css/all.css" rel="stylesheet" />
    <script src="/dist/ligerUI/js/ligerui.all.js"></script>
</head>
<body>
    <form id="form1" runat="server"> 
        <div class="gr_navbox">
            <a class="reload" onclick="location.reload();">重新加载组件</a>
            <a id="AddUpdateComponent" href="AddEditComponent.aspx">添加</a>
            <a href="/Common/Code_show.aspx?pk=id&EConn=Table=ZL_Plugins" target="_blank">数据字段</a>
        </div>

        <div>
                <!--S 组件列表-->
            <div id="table-responsive">
                     <table class="table table-striped table-bordered table-hover" style="width: 100%;">
                         <thead>
                        <tr>
                            <th scope="col" align="center" style="width: 20px;">选择</th>
                            <th scope="col" align="center" nowrap="nowrap" style="width: 28px;">编号</th>
                            <th scope="col" align="center" style="width:100px;">icon</th>
                            <th scope="col" align="center" style="width:80px;">组件名称</th>
                            <th scope="col" align="left" nowrap="nowrap" style="width:100px;">备注</th>
                            <th scope="col" align="center" style="width:90px;">最后修改日期</th>
                            <th scope="col" align="center" nowrap="nowrap" style="width:70px;">状态</th>
                            <th scope="col" align="center">操作</th>
                        </tr>
                        </thead>
                         <tbody>
                        <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
                            <ItemTemplate>
                                <tr >
                                    <td class="auto-style1" nowrap="nowrap">
                                         <asp:CheckBox ID="chkSel" runat="server" />
                                        <asp:TextBox ID="txtID" runat="server" Text='<%#Eval("Id") %>' Visible="false"></asp:TextBox>
                                    </td>
                                    <td class="auto-style1"><%# Eval("Id")%></td>
                                    <td align="center">
                                        <%#Eval("icon").ToString().Trim() %>
                                    </td>
                                    <td align="center" style="padding: 0px;">
                                        <%# Eval("Title") %> <%--中文--%><br />
                                        <%# Eval("fileName") %> <%--文件夹名--%>
                                    </td>
                                    <td align="left"><%#getSubstring(20,Eval("Url")) %></td>
                                    <td align="center"><%#DataBinder.Eval(Container.DataItem,"UpdateTime","{0:yyyy-MM-dd}") %></td>
                                    <td align="center"><%#GetStatus(Eval("Status").ToString())%></td>
                                    <td align="center">
                                        <asp:LinkButton ID="lbtnEdit" runat="server" OnClientClick="reloadwin()" CommandArgument='<%#Eval("Id") %>' CommandName="Edit" >修改</asp:LinkButton>
                                        <asp:LinkButton ID="lbtnHidd" runat="server" OnClientClick="return confirm('确认隐藏该组件?');" CommandArgument='<%#Eval("Id") %>' CommandName="Hiddle" Visible='<%#GetEnabled(Eval("Deleted").ToString()) %>'>隐藏</asp:LinkButton>
                                        <asp:LinkButton ID="lbtnDel" runat="server" OnClientClick="return confirm(&#39;确认删除？&#39;);" CommandArgument='<%#Eval("Id") %>' CommandName="Del">删除</asp:LinkButton>
                                    </td>
                                </tr>
                            </ItemTemplate>
                        </asp:Repeater>
                    </table>
             </div>
            <!--E 组件列表-->
        </div>
        
        <div class="org_bottom" align="right" >
        <div id="PageAll">
            总共内容 <asp:Label ID="Allnum" runat="server" Text="Label"></asp:Label>
            条&nbsp; &nbsp;&nbsp; <span><asp:Label ID="Toppage" runat="server" Text="Label"></asp:Label>
            </span>&nbsp; <span>
            <asp:Label ID="Prevpage" runat="server" Text="Label"></asp:Label>
            </span>&nbsp;<span>
            <asp:Label ID="Downpage" runat="server" Text="Label"></asp:Label>
            </span>&nbsp;<span>
            <asp:Label ID="Endpage" runat="server" Text="Label"></asp:Label>
            </span>&nbsp; 转到：&nbsp; <span>
            <input style="width: 16px;" name="txtPage2" type="text" id="txtPage2" value="<%=Request.QueryString["CurrentPage"]%>"
                size="4">
            </span>&nbsp;
            <input id="Button4" type="button" value="转" onclick="window.location='?CurrentPage='+document.all.txtPage2.value+'&txtPage=<%=Request.QueryString["txtPage"] %>'">
            &nbsp; 当前第
            <asp:Label ID="Nowpage" runat="server" Text="Label"></asp:Label>
            页/共
            <asp:Label ID="PageSize" runat="server" Text="Label"></asp:Label>
            页&nbsp;&nbsp;每页显示<!--==========选择每页限制记录条数===========-->
            <asp:TextBox ID="txtPage" runat="server" Width="22px" AutoPostBack="True" OnTextChanged="txtPage_TextChanged"></asp:TextBox>条
            <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" Height="23px" onselectedindexchanged="DropDownList1_OnTextChanged" >
            </asp:DropDownList>
            <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtPage"
                ErrorMessage="请输入1-150之间的数字！" MaximumValue="150" MinimumValue="1" Type="Integer">*</asp:RangeValidator></div>
        </div>

        <div class="sysBtline">
            <asp:CheckBox ID="CheckBox2" runat="server" AutoPostBack="True" OnCheckedChanged="CheckBox2_CheckedChanged" Text="全选" />
            <asp:Button ID="btnAudit" runat="server" Text="批量启用" OnClick="btnShow_Click" />
            <asp:Button ID="btnUnAudit" runat="server" Text="批量屏蔽" OnClick="btnHanddle_Click" />
            <asp:Button ID="btnDeleteAll" runat="server" Text="批量删除" OnClick="btnDal_Click" OnClientClick="return confirm('确认删除选中的组件？');" />
        </div>
    
        <div class="status_show">
            <a href="?status=99">已审核</a>
            <a href="?status=0">未审核</a>
            <a href="?status=1000">全部信息</a>
        </div>
    </form>
    <script type="text/javascript">
        function reloadwin() {
            window.location.href = window.location.href;
        }
        window.onbeforeunload = onbeforeunload;
        window.onunload = onunload;
        function onbeforeunload() {
            if (event.srcElement && event.srcElement.tagName && event.srcElement.tagName == "A" && event.srcElement.href && event.srcElement.href.toUpperCase().indexOf("JAVASCRIPT:") == 0) {
                event.returnValue = "重新加载组件会刷新用户的组件,确定刷新么?";
            }
        }
        function onunload() {
            try {
                if (event.srcElement && event.srcElement.tagName && event.srcElement.tagName == "A" && event.srcElement.href && event.srcElement.href.toUpperCase().indexOf("JAVASCRIPT:") == 0) {
                    form1.submit();
                }
            }
            catch (e) { }
        }
        var CTAB;
        upCtabs();
    </script>
</body>
</html>
