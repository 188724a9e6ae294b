/*
 * Lists top-level component categories in Repeater1 and handles deletes requested through the
 * query string. On first load, menu=delete with a positive id deletes through DeleteComChild and
 * then DeleteComParent. The list is bound only after that, so it shows the state after the delete.
 * GetParentCount passes straight through to the business object.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Model.Component;
using EvreTix.Common;
using EvreTix.BLL.Component;
using EvreTix.Model;

public partial class manage_Component_ComClassManage : System.Web.UI.Page
{
    DataTable dt = new DataTable();
    B_ComClassManage bc = new B_ComClassManage();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "delete" && Request.QueryString["id"] != null)
            {
                int id = DataConverter.CLng(Request.QueryString["id"]);
                if (id > 0)
                {
                    // The result of DeleteComChild is ignored. Only DeleteComParent returning
                    // false raises the failure alert.
                    bc.DeleteComChild(id);
                    if (!bc.DeleteComParent(id))
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('操作失败！');</script>");
                    }
                }
            }
            // Runs whether or not a delete was requested, so a plain visit also shows the list.
            BindComManage();
        }
    }
    public void BindComManage()
    {
        try
        {
            dt = bc.GetComManageBLL();
            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public int GetParentCount(int id)
    {
        return bc.GetParentCount(id);
    }

}
