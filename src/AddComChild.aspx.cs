/*
 * Backs a form that adds or edits a child component category filed under a chosen parent. On first
 * load it fills the parent drop-down from bc.GetComNodeList. When menu=edit, it loads the record
 * by id, fills the fields, selects the parent whose title matches, and adds a hidden "Com" field
 * holding the record's ClassID. Button2_Click chooses between insert and update by whether "Com"
 * was posted, and both paths send the browser to ComTypeManage.aspx.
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

public partial class manage_Component_AddComChild : System.Web.UI.Page
{
    B_ComClassManage bc = new B_ComClassManage();
    /// <summary>
    /// Filled and saved only by the insert path of Button2_Click.
    /// </summary>
    M_ComClassManage mc = new M_ComClassManage();
    private int Pid, id;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ParentTitle.DataSource = bc.GetComNodeList();
            ParentTitle.DataTextField = "ClassTitle";
            ParentTitle.DataValueField = "ClassID";
            ParentTitle.DataBind();
            // Edit mode needs menu to be exactly "edit"; any other value, or none, falls through
            // to add mode.
            if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "edit")
            {
                Literal1.Text = "编辑子类组件";
                LblTitle.Text = "编辑子类组件";
                btnSave.Text = "修改子类组件";
                int id = DataConverter.CLng(Request.QueryString["id"]);
                M_ComClassManage gm = bc.GetComChildSelect(id);
                txt_Name.Text = gm.ClassTitle;
                txt_OrderNum.Text = gm.OrderNum.ToString();
                txt_Remark.Text = gm.explain;
                // The parent is matched by title text, not by value. GetParentTitle gives the
                // parent's ClassTitle, or a fixed label when no parent record is found. The loop
                // then selects the first item whose trimmed text equals that title, so among
                // duplicate titles the first wins, and with no match the default selection stays.
                string str = GetParentTitle(DataConverter.CLng(gm.ParentID));
                for (int i = 0; i < ParentTitle.Items.Count; i++)
                {
                    if (ParentTitle.Items[i].Text.Trim().Equals(str))
                    {
                        ParentTitle.SelectedIndex = i;
                        break;
                    }
                }
                // The field is created only on this first load and is not rebuilt on postback, so
                // Button2_Click reads its value from the raw posted form instead of from a
                // control.
                HiddenField hidden = new HiddenField();
                hidden.ID = "Com";
                hidden.Value = gm.ClassID.ToString();
                form1.Controls.Add(hidden);
            }
            else
            {
                Literal1.Text = "添加子类组件";
                // Add mode prefills the order one above GetComChildMax, e.g. a maximum of 7 gives
                // 8.
                txt_OrderNum.Text = (bc.GetComChildMax() + 1).ToString();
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
                mc.ParentID = DataConverter.CLng(ParentTitle.SelectedValue);
                // Convert.ToInt32 throws a FormatException on non-numeric text, while the edit
                // path converts with DataConverter.CLng.
                mc.OrderNum = Convert.ToInt32(txt_OrderNum.Text);
                mc.explain = txt_Remark.Text;
            }
            try
            {
                // The alert and redirect are written only when ComChildInsert returns true; on
                // false the page just renders again.
                if (bc.ComChildInsert(mc))
                {
                    Response.Write("<script>alert('添加成功');location.href='ComTypeManage.aspx';</script>");
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        else
        {
            // The edit path reloads the stored record by the posted id, so fields not on the form
            // keep their values. The parent comes from the posted "ParentTitle" drop-down value.
            int Com = DataConverter.CLng(Request.Form["Com"]);
            int ParentID = DataConverter.CLng(Request.Form["ParentTitle"]);
            M_ComClassManage gm = bc.GetComChildSelect(Com);
            gm.ClassTitle = txt_Name.Text;
            gm.ParentID = ParentID;
            gm.explain = txt_Remark.Text;
            gm.OrderNum = DataConverter.CLng(txt_OrderNum.Text);
            bc.GetComClassUpdate(gm);
            ClientScript.RegisterStartupScript(this.GetType(), "script", "<script>alert('修改成功!');location.href='ComTypeManage.aspx';</script>");
        }
    }
    /// <summary>
    /// Returns the ClassTitle of the record GetComChildID finds for ParentID, or the fixed label
    /// "工具组件" when the lookup gives null.
    /// </summary>
    protected string GetParentTitle(int ParentID)
    {
        string result = "工具组件";
        M_ComClassManage mmc = bc.GetComChildID(ParentID);
        if (mmc != null)
        {
            return mmc.ClassTitle;
        }
        return result;
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {

    }
    protected void ParentTitle_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
