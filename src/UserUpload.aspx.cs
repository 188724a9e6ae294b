/*
 * Saves one uploaded image and hands its site path back to a field in the parent window. Page_Load
 * keeps the target field suffix from the fileID query string in ViewState, empty when missing.
 * Button1_Click calls UploadImage, which checks that the first posted file decodes as an image
 * whose format matches its extension. It then saves the file under a random name below UploadFiles
 * and returns the relative path, or an empty string. The click writes a script that puts the path
 * into the parent element "txt" plus fileID and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing.Imaging;
using EvreTix.BLL;
using EvreTix.Common;
using System.Data.SqlClient;

public partial class manage_Flex_UserUpload : System.Web.UI.Page
{
    protected string myName = "";
    protected string userUrl = "UploadFiles";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["fileID"]))
        {
            ViewState["fileID"] = Request.QueryString["fileID"];
        }
        else
        {
            ViewState["fileID"] = "";
        }
    }

    #region 上传图片
    public string UploadImage()
    {
        B_Admin badmin = new B_Admin();
        myName = badmin.GetAdminLogin().UserName;
        myName = "cut";
        string path = "";
        HttpFileCollection uploadFiles = HttpContext.Current.Request.Files; //从页面控件中得到文件集合             
        // Only the first file in the request is handled; a request with no files returns "".
        if (uploadFiles.Count == 0) return "";
        path = Path.GetFileName(uploadFiles[0].FileName); //获取文件名
        // The stored name comes from MakeFileRndName plus the client's extension; the client's
        // file name is used only for that extension and the empty check.
        string name = DataSecurity.MakeFileRndName();
        string exname = Path.GetExtension(path);
        // A file part with no name leaves path as "" and returns it unchanged.
        if (path != "")
        {
            // A rejected file returns "" and nothing is written.
            if (!IsImageFile(uploadFiles[0], exname)) return "";
            string fullpath = HttpContext.Current.Request.MapPath("/" + userUrl + "/" + myName); //获取图片服务器上存放地址，'
            // CreateFolder maps the same virtual path and creates the directory when missing, so
            // SaveAs has somewhere to write.
            CreateFolder("/" + userUrl + "/" + myName); //如果没有该文件夹则新建
            uploadFiles[0].SaveAs(fullpath + @"\" + name + exname); //保存
            // The result is root-relative, in the form /UploadFiles/folder/name plus extension.
            path = "/" + userUrl + "/" + myName + "/" + name + exname; //返回路径
        }
        return path;
    }

    /// <summary>
    /// Decodes the stream with System.Drawing, finds the decoder whose FormatID equals the image's
    /// RawFormat, and accepts only when one of that codec's extension patterns, such as
    /// "*.JPG;*.JPEG", minus the "*", equals exname ignoring case. For example, ".jpeg" on JPEG
    /// data passes and ".png" on JPEG data fails.
    /// </summary>
    private static bool IsImageFile(HttpPostedFile file, string exname)
    {
        // A missing extension is rejected before any decoding.
        if (string.IsNullOrEmpty(exname)) return false;
        try
        {
            // Rewinds the stream so decoding reads from the first byte. The ArgumentException that
            // FromStream throws for data it cannot decode is caught, so such files return false.
            file.InputStream.Position = 0;
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(file.InputStream, false, false))
            {
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                {
                    if (codec.FormatID != img.RawFormat.Guid || codec.FilenameExtension == null) continue;
                    foreach (string pattern in codec.FilenameExtension.Split(';'))
                    {
                        if (pattern.Trim().TrimStart('*').Equals(exname, StringComparison.OrdinalIgnoreCase)) return true;
                    }
                }
            }
        }
        catch (ArgumentException) { }
        finally
        {
            // Rewinds again whether the check passed or not, leaving the stream at its start for
            // later readers.
            file.InputStream.Position = 0;
        }
        return false;
    }
    #endregion
    #region 创建文件夹
    public void CreateFolder(string folder)
    {
        string UserImg = Server.MapPath(folder);
        if (!Directory.Exists(UserImg))
        {
            Directory.CreateDirectory(UserImg);
        }
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        B_User buser = new B_User();
        myName = buser.GetLogin().UserName;
        // The fileID is JavaScript-string-encoded before going into the quoted element id.
        // UploadImage runs while this script is built, so a rejected or missing file writes an
        // empty value into the field.
        Response.Write("<script>window.parent.document.getElementById('txt" + HttpUtility.JavaScriptStringEncode(ViewState["fileID"].ToString()) + "').value='" + UploadImage() + "';window.close();</script>");
    }
}
