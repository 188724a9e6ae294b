/*
 * Drives the class pages over HTTP on a fresh Site per test, because xUnit builds a new instance
 * for each test, so ids start at 1. Classes and children share one id sequence. The class list
 * shows id, title, child count, order and remark, and the child list shows id, title, parent
 * title, order and remark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The class pages: top-level classes, their children, and the section's guide.</summary>
public class ClassTests : IDisposable
{
    readonly Site site = new Site();

    public void Dispose() => site.Dispose();

    /// <summary>
    /// Fetches the page first so its hidden fields come back with the given values, as a browser
    /// would send them.
    /// </summary>
    string Save(string path, Dictionary<string, string> fields) => site.Post(path, site.Get(path), fields);

    void AddClass(string title) => Save("AddComClass.aspx", new() { ["txt_Name"] = title, ["txt_Remark"] = title + "说明", ["btnSave"] = "添加分类组件" });

    void AddChild(string title, string parentId) =>
        Assert.Contains("location.href='ComTypeManage.aspx'", Save("AddComChild.aspx", new() { ["txt_Name"] = title, ["txt_Remark"] = "", ["ParentTitle"] = parentId, ["btnSave"] = "添加子类组件" }));

    /// <summary>The cells of a list page's rows.</summary>
    string[] Cells(string path) =>
        Regex.Matches(site.Get(path), "<td align=\"(?:center|left)\">([^<]*)</td>").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void AddTwoClassesNumberedInOrder_EditOne()
    {
        AddClass("工具");
        // With one class saved, the add form proposes 2 as the next order number.
        Assert.Contains("value=\"2\" name=\"txt_OrderNum\"", site.Get("AddComClass.aspx"));
        AddClass("布局");
        Save("AddComClass.aspx?menu=edit&id=1", new() { ["txt_Name"] = "工具组件", ["txt_Remark"] = "新说明", ["btnSave"] = "修改分类组件" });
        Assert.Equal(new[] { "1", "工具组件", "0", "1", "新说明", "2", "布局", "0", "2", "布局说明" }, Cells("ComClassManage.aspx"));
    }

    [Fact]
    public void ChildrenListWithParents_MoveToTheOtherParent_Delete()
    {
        AddClass("工具");
        AddClass("布局");
        Assert.Contains("<option value=\"2\">布局</option>", site.Get("AddComChild.aspx"));
        AddChild("按钮", "1");
        AddChild("栅格", "2");
        Assert.Equal(new[] { "3", "按钮", "工具", "1", "", "4", "栅格", "布局", "2", "" }, Cells("ComTypeManage.aspx"));
        Assert.Equal(new[] { "1", "1" }, new[] { Cells("ComClassManage.aspx")[2], Cells("ComClassManage.aspx")[7] });
        Save("AddComChild.aspx?menu=edit&id=3", new() { ["txt_Name"] = "按钮组", ["txt_Remark"] = "改", ["ParentTitle"] = "2", ["btnSave"] = "修改子类组件" });
        // The moved child keeps order number 1, and the next line checks that its new parent now
        // counts 2 children.
        Assert.Equal(new[] { "3", "按钮组", "布局", "1", "改" }, Cells("ComTypeManage.aspx").Take(5));
        Assert.Equal("2", Cells("ComClassManage.aspx")[7]);
        Assert.Equal(new[] { "3", "按钮组", "布局", "1", "改" }, Cells("ComTypeManage.aspx?menu=delete&id=4"));
    }

    [Fact]
    public void DeleteAClassWithItsChildren()
    {
        AddClass("工具");
        AddClass("布局");
        AddChild("按钮", "1");
        AddChild("栅格", "2");
        // The delete request answers with the updated list, where only class 2 remains, still
        // counting its one child; the next line shows that child 3 went with class 1.
        Assert.Equal(new[] { "2", "布局", "1", "2", "布局说明" }, Cells("ComClassManage.aspx?menu=delete&id=1"));
        Assert.Equal(new[] { "4", "栅格", "布局", "2", "" }, Cells("ComTypeManage.aspx"));
    }

    [Fact]
    public void AnEmptyOrderNumberSavesNothing()
    {
        Save("AddComClass.aspx", new() { ["txt_Name"] = "工具", ["txt_OrderNum"] = "", ["txt_Remark"] = "", ["btnSave"] = "添加分类组件" });
        AddClass("布局");
        Save("AddComChild.aspx", new() { ["txt_Name"] = "按钮", ["txt_OrderNum"] = "", ["txt_Remark"] = "", ["ParentTitle"] = "1", ["btnSave"] = "添加子类组件" });
        // Neither save with an empty order number stored a row, so 布局 took id 1 and the child list
        // is empty.
        Assert.Equal(new[] { "1", "布局", "0", "1", "布局说明" }, Cells("ComClassManage.aspx"));
        Assert.Empty(Cells("ComTypeManage.aspx"));
        Assert.Contains("value=\"布局\"", site.Get("AddComClass.aspx?menu=edit&id=1"));
    }

    [Fact]
    public void TheGuideLinksOpenTheirPages()
    {
        string guide = site.Get("ComponentGurid.aspx");
        string[] links = Regex.Matches(guide, "<a href=\"(\\w+\\.aspx)\"").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "Component.aspx", "ComClassManage.aspx", "ComTypeManage.aspx" }, links);
        // Each guide link must open a page whose form posts back to that same page.
        foreach (string link in links) Assert.Contains("<form method=\"post\" action=\"" + link + "\"", site.Get(link));
    }
}
