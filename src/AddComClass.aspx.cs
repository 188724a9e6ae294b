/*
 * Backs a form that adds or edits a top-level component category. When menu=edit, first load reads
 * the record by id, fills the name, order and remark fields, and adds a hidden "Com" field with
 * its ClassID; otherwise it prefills the order number. Button2_Click inserts through
 * ComParentInsert when no "Com" value was posted, and otherwise reloads and updates the record.
 * Both paths return to ComClassManage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Model.Component;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.BLL.Component;

public partial class manage_Component_AddComClass : System.Web.UI.Page
{
    B_ComClassManage bc = new B_ComClassManage();
    M_ComClassManage mc = new M_ComClassManage();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "edit")
            {
                Literal1.Text = "编辑分类组件";
                LblTitle.Text = "编辑分类组件";
                btnSave.Text = "修改分类组件";
                int id = DataConverter.CLng(Request.QueryString["id"]);
                // Uses the same GetComChildSelect lookup that the child-category page uses.
                M_ComClassManage gm = bc.GetComChildSelect(id);
                txt_Name.Text = gm.ClassTitle;
                txt_OrderNum.Text = gm.OrderNum.ToString();
                txt_Remark.Text = gm.explain;
                HiddenField hidden = new HiddenField();
                hidden.ID = "Com";
                hidden.Value = gm.ClassID.ToString();
                // Added only on first load; Button2_Click reads it back from Request.Form, since
                // the control is not rebuilt on postback.
                form1.Controls.Add(hidden);
            }
            else
            {
                Literal1.Text = "添加分类组件";
                // Prefills one above the value from GetComManageMax, e.g. 3 gives 4.
                txt_OrderNum.Text = (bc.GetComManageMax() + 1).ToString();
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (Request.Form["Com"] == null)   //如果是添加的话Request["Com"] for null 是添加 如果有值则是修改
        {
            if (txt_Name.Text != "" && txt_OrderNum.Text != "" && txt_Remark != null)
            {
                mc.ClassTitle = txt_Name.Text;
                // Convert.ToInt32 throws a FormatException on non-numeric order text.
                mc.OrderNum = Convert.ToInt32(txt_OrderNum.Text);
                mc.explain = txt_Remark.Text;
            }
            try
            {
                // No ParentID is assigned on this path before ComParentInsert.
                if (bc.ComParentInsert(mc))
                {
                    Response.Write("<script>alert('添加成功');location.href='ComClassManage.aspx';</script>");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        else
        {
            int Com = DataConverter.CLng(Request.Form["Com"]);
            M_ComClassManage mmc = bc.GetComChildSelect(Com);
            mmc.ClassTitle = txt_Name.Text;
            // ParentID is set to 0 on every edit, whatever value the stored record held.
            mmc.ParentID = 0;
            mmc.explain = txt_Remark.Text;
            mmc.OrderNum = DataConverter.CLng(txt_OrderNum.Text);
            bc.GetComClassUpdate(mmc);
            // Emitted as a startup script, so the alert and redirect run once the page renders.
            ClientScript.RegisterStartupScript(this.GetType(), "script", "<script>alert('修改成功!');location.href='ComClassManage.aspx';</script>");
        }
    }
}
