/*
 * Lists child component categories from GetComChild in Repeater1 and handles deletes requested
 * through the query string. On first load, menu=delete with a positive id is passed to
 * DeleteComChildCh, with an alert when it returns false, and the list is bound afterward.
 * GetParentTitle looks up a parent's title by id and returns null when no record exists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL.Component;
using EvreTix.Common;
using EvreTix.Model.Component;

public partial class manage_Component_ComTypeManage : System.Web.UI.Page
{
    B_ComClassManage bc = new B_ComClassManage();
    /// <summary>
    /// Overwritten by every GetParentTitle call, so it holds only the last parent looked up.
    /// </summary>
    M_ComClassManage ParentMc = new M_ComClassManage();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "delete" && Request.QueryString["id"] != null)
            {
                int id = DataConverter.CLng(Request.QueryString["id"]);
                // Only positive ids reach the delete; any other value just shows the list.
                if (id > 0)
                {
                    if (!bc.DeleteComChildCh(id))
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('操作失败');</script>");
                    }
                }
            }
            BindComManage();
        }
    }
    public void BindComManage()
    {
        List<M_ComClassManage> list = bc.GetComChild();
        this.Repeater1.DataSource = list;
        this.Repeater1.DataBind();
    }
    public string GetParentTitle(int id)
    {
        string str = null;
        ParentMc = bc.GetComChildID(id);
        if (ParentMc != null)
        {
            str = ParentMc.ClassTitle;
        }
        return str;
    }
}
