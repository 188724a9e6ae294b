/*
 * Exercises the upload page used for the component icon. An image is saved under /UploadFiles/cut
 * with a new name and read back byte for byte. A non-image or a missing file gives an empty value
 * and writes nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>UserUpload.aspx, shown in the component form's icon cell.</summary>
public class UploadTests : IDisposable
{
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
    readonly Site site = new Site();

    public void Dispose() => site.Dispose();

    /// <summary>Uploads a file and returns the value that the answer writes into txtIcon.</summary>
    string Upload(string fileName, byte[] data)
    {
        // The element id is "txt" plus fileID, and the answer sets its value by script.
        string answer = site.Post("UserUpload.aspx?fileID=Icon", site.Get("UserUpload.aspx?fileID=Icon"), new() { ["Button1"] = "上传" }, fileName, data);
        Match value = Regex.Match(answer, "getElementById\\('txtIcon'\\)\\.value='([^']*)'");
        Assert.True(value.Success);
        return value.Groups[1].Value;
    }

    [Fact]
    public void APngIsSavedUnderANewName_AndTheComponentKeepsItsPath()
    {
        string form = site.Get("AddEditComponent.aspx");
        Assert.Contains("<iframe src=\"UserUpload.aspx?fileID=Icon\"", form);
        string path = Upload("icon.png", Png);
        Assert.Matches("^/UploadFiles/cut/\\w+\\.png$", path);
        Assert.Equal(Png, File.ReadAllBytes(site.Root + path));
        // Get throws on a non-success status, so this checks that the saved file is served.
        site.Get(path.Substring(1));
        // The same file uploaded again gets a different path.
        Assert.NotEqual(path, Upload("icon.png", Png));
        site.Post("AddEditComponent.aspx", form, new() { ["TxtName"] = "组件甲", ["TxtUrl"] = "/plug/a.aspx", ["txtIcon"] = path, ["EBtnSubmit"] = "提 交" });
        Assert.Contains(path, site.Get("Component.aspx"));
    }

    [Fact]
    public void ATextFileNamedPngOrNoFileGivesAnEmptyValue_AndSavesNothing()
    {
        Assert.Equal("", Upload("x.png", Encoding.ASCII.GetBytes("not an image")));
        Assert.Equal("", Upload("", new byte[0]));
        string answer = site.Post("UserUpload.aspx?fileID=O'Icon", site.Get("UserUpload.aspx?fileID=O'Icon"), new() { ["Button1"] = "上传" });
        Assert.Contains("getElementById('txtO\\u0027Icon').value=''", answer);
        string cut = Path.Combine(site.Root, "UploadFiles", "cut");
        // The cut folder may not exist when nothing was saved, so both cases count as empty.
        Assert.Empty(Directory.Exists(cut) ? Directory.GetFiles(cut) : new string[0]);
    }
}
