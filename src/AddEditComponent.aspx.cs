/*
 * Creates or edits a plugin record (M_Plugins) through B_Plugins. Page_Load runs access and login
 * checks on every request. On first load it stores the query-string Id in the hidden HdnModelId
 * field, or "0" when Id is absent, and for a nonzero id fills the title, URL and icon fields.
 * EBtnSubmit_Click reads that hidden value to choose between adding a record and updating the
 * stored one, then writeMsg shows a message and goes to Component.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.BLL.Component;
using EvreTix.Common;
using EvreTix.Model.Component;

public partial class manage_Component_AddEditComponent : System.Web.UI.Page
{
    B_Admin badmin = new B_Admin();
    B_Plugins bp = new B_Plugins();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both checks sit before the postback test, so they also run on the submit postback.
        function.AccessRulo();
        badmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            string Id = Request.QueryString["Id"];
            if (!string.IsNullOrEmpty(Id))
            {
                this.HdnModelId.Value = Id;
            }
            else
            {
                // "0" is the add-mode marker that EBtnSubmit_Click compares against.
                this.HdnModelId.Value = "0";
                Id = "0";
            }
            if (Id != "0")
            {
                // Convert.ToInt32 throws on a non-numeric Id. When GetModel returns null, the
                // fields stay empty but the headings still switch to edit wording.
                M_Plugins mp = bp.GetModel(Convert.ToInt32(Id));
                if (mp != null)
                {
                    TxtName.Text = mp.Title;
                    TxtUrl.Text = mp.Url;
                    txtIcon.Text = mp.Icon;
                }
                this.LTitle.Text = "修改组件";
                Literal1.Text = "修改组件";
            }
        }
    }

    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        if (this.Page.IsValid)
        {
            M_AdminInfo adminRequest = badmin.GetAdminLogin();
            M_Plugins mp;
            if (HdnModelId.Value == "0")
            {
                mp = new M_Plugins();
                // New records belong to the logged-in admin and start at status 99, which
                // GetStatus on Component.aspx.cs shows as "已审核".
                mp.Uid = adminRequest.AdminId;
                mp.Title = TxtName.Text;
                mp.Url = TxtUrl.Text;
                mp.Icon = txtIcon.Text;
                mp.UpdateTime = System.DateTime.Now;
                mp.Status = 99;
                bp.Add(mp);
                writeMsg("添加成功");
            }
            else
            {
                // Reloads the stored record, so Uid and Status keep their values and only title,
                // URL, icon and update time change.
                mp = bp.GetModel(int.Parse(this.HdnModelId.Value));
                mp.Title = TxtName.Text;
                mp.Url = TxtUrl.Text;
                mp.Icon = txtIcon.Text;
                mp.UpdateTime = System.DateTime.Now;
                bp.Update(mp);
                writeMsg("修改成功");
            }
        }
    }

    public void writeMsg(string str)
    {
        // The message goes inside a JavaScript string and is shown on window load, after which the
        // browser moves to Component.aspx.
        Response.Write("<script type='text/javascript'>window.onload=function(){ alert('" + str + "');window.location.href='Component.aspx' }</script>");
    }
}
