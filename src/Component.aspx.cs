/*
 * Admin list of plugin records with a status filter, bulk status changes, deletion and paging.
 * Page_Load checks login and, on every request, stores the status filter from the query string in
 * ViewState, or 1000 when absent. Page_list reads that value, loads rows from B_Plugins, pages
 * them with a PagedDataSource, and builds the pager links and page drop-down. Row commands and
 * bulk buttons change records through bplug and then call Page_list so the repeater shows the
 * change; GetIds supplies the ticked ids to the bulk actions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.BLL.Component;
public partial class manage_Component_Component : System.Web.UI.Page
{
    B_Admin badmin = new B_Admin();
    B_Plugins bplug = new B_Plugins();
    public int userid;

    #region 窗体事件
    protected void Page_Load(object sender, EventArgs e)
    {
        badmin.CheckIsLogin();
        // Set before the postback test, so postbacks also take the filter from the current query
        // string.
        ViewState["status"] = string.IsNullOrEmpty(Request.QueryString["status"]) ? "1000" : Request.QueryString["status"];
        if (!IsPostBack)
        {
            Page_list();
        }
    }
    protected void Repeater1_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold an integer id; Convert.ToInt32 throws otherwise.
        int id = Convert.ToInt32(e.CommandArgument.ToString());
        if (id > 0)
        {
            // Loaded before the command name is checked, but only the "Hiddle" branch uses it.
            EvreTix.Model.Component.M_Plugins mcom = bplug.GetModel(id);
            if (e.CommandName == "Edit")
            {
                Response.Redirect("AddEditComponent.aspx?Id=" + id); //修改页面
            }
            else if (e.CommandName == "Hiddle")
            {
                // "Hiddle" sets status 99, the same value that btnShow_Click applies in bulk.
                mcom.Status = 99;
                bplug.Update(mcom);
                Page_list();
            }
            else if (e.CommandName == "Del")
            {
                bplug.Del(id);
                Page_list();
            }
        }
    }
    #endregion
    #region Repeater中的元素处理
    /// <summary>
    /// Cuts the text to len characters and adds "..." only when it is longer, e.g. len 5 on
    /// "abcdefg" gives "abcde...".
    /// </summary>
    public string getSubstring(int len, object obj)
    {
        string str = obj.ToString();
        if (str.Length > len)
        {
            str = str.Substring(0, len);
            str += "...";
        }
        return str;
    }
    protected void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
    {
        // Copies CheckBox2's state to every row's chkSel box.
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            CheckBox cbox = (CheckBox)Repeater1.Items[i].FindControl("chkSel");

            if (CheckBox2.Checked)
            {
                cbox.Checked = true;
            }
            else
            {
                cbox.Checked = false;
            }
        }
    }
    //选中id值
    private string GetIds()
    {
        // The leading space keeps the later one-character trim from running on an empty string.
        // With rows 3 and 7 ticked, " 3,7," becomes " 3,7" and then " 3,7 "; with none ticked, " "
        // becomes "" and then " ".
        string Ids = " ";
        TextBox txt = null;
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            txt = ((TextBox)Repeater1.Items[i].FindControl("txtID"));
            CheckBox cbox = (CheckBox)Repeater1.Items[i].FindControl("chkSel");

            if (cbox.Checked)
            {
                Ids += txt.Text;
                Ids += ",";
            }
        }
        Ids = Ids.Substring(0, Ids.Length - 1);
        Ids += " ";
        return Ids;
    }
    //启用
    protected void btnShow_Click(object sender, System.EventArgs e)
    {
        string Ids = GetIds();
        // Bulk sets the ticked records to 99, shown by GetStatus as "已审核".
        bplug.UpdateStatus(99, Ids);
        Page_list();
    }
    //屏蔽
    protected void btnHanddle_Click(object sender, System.EventArgs e)
    {
        string Ids = GetIds();
        // Bulk sets the ticked records to 0, shown by GetStatus as "待审核".
        bplug.UpdateStatus(0, Ids);
        Page_list();
    }

    protected void btnDal_Click(object sender, System.EventArgs e)
    {
        string Ids = GetIds();
        bplug.Del(Ids);
        Page_list();
    }
    #endregion
    public void Page_list()
    {
        DataTable dt;
        // 1000 means no filter; any other value is matched against c.status. Both queries list the
        // newest UpdateTime first.
        int status = Convert.ToInt32(ViewState["status"]);
        if (status == 1000)
        {
            dt = bplug.GetTable("1=1  order by c.UpdateTime desc");
        }
        else
        {
            dt = bplug.GetTable(" c.status=" + status + "  order by c.UpdateTime desc");
        }
        int CurrentPage;
        // The page comes from the drop-down when it has a selection, which it has after any
        // earlier bind, and otherwise from the CurrentPage query string. ASP.NET matches the
        // "Currentpage" key in the pager links case-insensitively. Values of 0 or less become 1,
        // so the first-page link's 0 shows page 1.
        if (!string.IsNullOrEmpty(DropDownList1.SelectedValue))
        {
            CurrentPage = DataConverter.CLng(DropDownList1.SelectedValue);
        }
        else
        {
            CurrentPage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }
        PagedDataSource objPds = new PagedDataSource();
        // With no rows, an empty table is bound and the method returns early, so the pager labels
        // and drop-down keep their earlier contents.
        if (dt != null && dt.Rows.Count > 0)
        {
            objPds.DataSource = dt.DefaultView;
        }
        else
        {
            dt = new DataTable();
            Repeater1.DataSource = dt.DefaultView;
            Repeater1.DataBind();
            return;
        }
        // Page size starts at 20, is overridden by the txtPage query value, and then by the
        // txtPage box, which wins. The box is refilled with the size used at the end of this
        // method.
        objPds.PageSize = 20;
        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {
            objPds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }
        if (!string.IsNullOrEmpty(txtPage.Text))
        {
            objPds.PageSize = DataConverter.CLng(txtPage.Text);
        }
        objPds.AllowPaging = true;
        // PagedDataSource counts pages from zero, so page 1 is index 0.
        objPds.CurrentPageIndex = CurrentPage - 1;
        Repeater1.DataSource = objPds;
        Repeater1.DataBind();
        Allnum.Text = dt.Rows.Count.ToString();
        // For example, 45 rows at size 20 give 3 pages.
        int TotalPage = objPds.PageCount;//总页数
        int Prev_Page = CurrentPage - 1;
        int Next_Page = CurrentPage + 1;


        // On page 3 of 3, Next_Page stays 3 and the next link is disabled. On page 1, Prev_Page is
        // 0 and the previous link is disabled.
        if (TotalPage <= CurrentPage)
        {
            Next_Page = TotalPage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (Prev_Page <= 0)
        {
            Prev_Page = 0;
            Prevpage.Enabled = false;
        }
        else
        {
            Prevpage.Enabled = true;
        }
        // Each link is a relative query string carrying page size, page and status, so the filter
        // and size survive navigation.
        Toppage.Text = "<a href=?txtPage=" + objPds.PageSize + "&Currentpage=0&status=" + ViewState["status"] + ">首页</a>";
        Prevpage.Text = "<a href=?txtPage=" + objPds.PageSize + "&Currentpage=" + Prev_Page + "&status=" + ViewState["status"] + ">上一页</a>";
        Downpage.Text = "<a href=?txtPage=" + objPds.PageSize + "&Currentpage=" + Next_Page + "&status=" + ViewState["status"] + ">下一页</a>";
        Endpage.Text = "<a href=?txtPage=" + objPds.PageSize + "&Currentpage=" + TotalPage + "&status=" + ViewState["status"] + ">尾页</a>";
        Nowpage.Text = CurrentPage.ToString();
        txtPage.Text = objPds.PageSize.ToString();
        PageSize.Text = TotalPage.ToString();

        // Rebuilt on every bind with items 1 to TotalPage. The current index is selected when it
        // exists, otherwise the first item, e.g. asking for page 9 of 3 selects "1".
        DropDownList1.Items.Clear();
        for (int i = 1; i <= TotalPage; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        if (objPds.CurrentPageIndex < DropDownList1.Items.Count)
        {
            DropDownList1.SelectedIndex = objPds.CurrentPageIndex;
        }
        else
        {
            DropDownList1.SelectedIndex = 0;
        }
    }
    //启用按扭判断
    protected bool GetEnabled(string str)
    {
        // Only the exact string "1" enables.
        if (str == "1")
        {
            return true ;
        }
        else
        {
            return false;
        }
 

    }
    #region 换行
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        Page_list();
    }
    #endregion
    #region 选择页面
    protected void DropDownList1_OnTextChanged(object sender, EventArgs e)
    {
        Page_list();
    }
    #endregion
    //获得状态
    public string GetStatus(string status)
    {
        // Maps status codes to labels: 0 pending review, 99 reviewed, -2 recycle bin, -1 returned,
        // -3 draft. Any other code gives an empty string.
        string result = string.Empty;
        switch (DataConverter.CLng(status))
        {
            case 0:
                result = "待审核";
                break;
            case 99:
                result = "已审核";
                break;
            case -2:
                result = "回收站";
                break;
            case -1:
                result = "退稿";
                break;
            case -3:
                result = "草稿";
                break;
            default: break;
        }

        return result;
    }
}
