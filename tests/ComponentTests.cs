/*
 * Drives the component list and its add/edit form over HTTP on a fresh Site per test. Row controls
 * are named by position, with ctl00 for the first row on the page. A row button is pressed by
 * posting its name as __EVENTTARGET, and a row is ticked by sending its chkSel field as "on".
 * Statuses are read back as the 已审核 and 待审核 cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Component.aspx and AddEditComponent.aspx: the component (plug-in) jobs.</summary>
public class ComponentTests : IDisposable
{
    readonly Site site = new Site();

    public void Dispose() => site.Dispose();

    string Add(string title)
    {
        string form = site.Get("AddEditComponent.aspx");
        // Each add starts from a fresh GET so the posted form carries the page's current hidden
        // fields.
        return site.Post("AddEditComponent.aspx", form, new() { ["TxtName"] = title, ["TxtUrl"] = "/plug/a.aspx", ["txtIcon"] = "/img/a.png", ["EBtnSubmit"] = "提 交" });
    }

    static string[] Statuses(string list) =>
        Regex.Matches(list, "<td align=\"center\">(.审核)</td>").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void AddListsTitleAddressDateAndStatus_EmptyTitleSavesNothing()
    {
        Assert.Contains("添加成功", Add("组件甲"));
        // A blank title gets no success message, and the status check below finds only the first
        // component.
        Assert.DoesNotContain("添加成功", Add(""));
        string list = site.Get("Component.aspx");
        Assert.Contains("组件甲", list);
        Assert.Contains("<td align=\"left\">/plug/a.aspx</td>", list);
        Assert.Contains("<td align=\"center\">" + DateTime.Now.ToString("yyyy-MM-dd") + "</td>", list);
        Assert.Equal(new[] { "已审核" }, Statuses(list));
    }

    [Fact]
    public void EditOpensTheFilledFormAndSavesTheRow()
    {
        Add("组件甲");
        // Posting the first row's edit control redirects, and HttpClient follows the redirect, so
        // form is the edit page and LastUrl is its address.
        string form = site.Post("Component.aspx", site.Get("Component.aspx"), new() { ["__EVENTTARGET"] = "Repeater1$ctl00$lbtnEdit" });
        Assert.Equal("/AddEditComponent.aspx?Id=1", site.LastUrl);
        Assert.Contains("value=\"组件甲\"", form);
        site.Post(site.LastUrl, form, new() { ["TxtName"] = "组件乙", ["TxtUrl"] = "/plug/b.aspx", ["EBtnSubmit"] = "提 交" });
        string list = site.Get("Component.aspx");
        Assert.Contains("组件乙", list);
        Assert.Contains("/plug/b.aspx", list);
        Assert.DoesNotContain("组件甲", list);
    }

    [Fact]
    public void DeleteRemovesTheRow_HideAuditsARowMarkedDeleted()
    {
        Add("组件甲");
        Add("组件乙");
        // Marks 组件乙 deleted and unapproved in the database. The list then shows that row first, so
        // ctl00 is 组件乙 and ctl01 is 组件甲, and only that row gets an lbtnHidd button.
        site.Sql("update ZL_Plugins set Deleted=1, Status=0 where Title='组件乙'");
        string list = site.Get("Component.aspx");
        Assert.Equal(new[] { "待审核", "已审核" }, Statuses(list));
        Assert.Single(Regex.Matches(list, "\\$lbtnHidd"));
        // Pressing it sets the row back to 已审核.
        list = site.Post("Component.aspx", list, new() { ["__EVENTTARGET"] = "Repeater1$ctl00$lbtnHidd" });
        Assert.Equal(new[] { "已审核", "已审核" }, Statuses(list));
        list = site.Post("Component.aspx", list, new() { ["__EVENTTARGET"] = "Repeater1$ctl01$lbtnDel" });
        Assert.Contains("组件乙", list);
        Assert.DoesNotContain("组件甲", list);
    }

    [Fact]
    public void BatchButtonsChangeTheTickedRows_StatusLinksFilter()
    {
        Add("组件甲");
        Add("组件乙");
        Add("组件丙");
        string list = site.Post("Component.aspx", site.Get("Component.aspx"), new() { ["Repeater1$ctl00$chkSel"] = "on", ["Repeater1$ctl01$chkSel"] = "on", ["btnUnAudit"] = "批量屏蔽" });
        Assert.Equal(new[] { "待审核", "待审核", "已审核" }, Statuses(list));
        // Filters by the status query: 0 lists the two unapproved rows, 99 lists the approved one,
        // and 1000 lists all three.
        Assert.Equal(2, Statuses(site.Get("Component.aspx?status=0")).Length);
        Assert.Equal(new[] { "已审核" }, Statuses(site.Get("Component.aspx?status=99")));
        Assert.Equal(3, Statuses(site.Get("Component.aspx?status=1000")).Length);
        // Posting CheckBox2 ticked ticks every row's box on the returned page.
        list = site.Post("Component.aspx", list, new() { ["__EVENTTARGET"] = "CheckBox2", ["CheckBox2"] = "on" });
        Assert.Equal(3, Regex.Matches(list, "chkSel\" checked").Count);
        list = site.Post("Component.aspx", list, new() { ["btnAudit"] = "批量启用" });
        Assert.Equal(new[] { "已审核", "已审核", "已审核" }, Statuses(list));
        list = site.Post("Component.aspx", list, new() { ["Repeater1$ctl00$chkSel"] = "on", ["Repeater1$ctl02$chkSel"] = "on", ["btnDeleteAll"] = "批量删除" });
        Assert.Contains("组件乙", list);
        Assert.Single(Statuses(list));
    }

    [Fact]
    public void PagingShowsTwentyAPage_AChangedSizeHoldsOnTheNextPage()
    {
        for (int i = 0; i < 25; i++) Add("组件" + i);
        string list = site.Get("Component.aspx");
        Assert.Equal(20, Statuses(list).Length);
        Assert.Contains("<span id=\"Allnum\">25</span>", list);
        string next = "Component.aspx" + Regex.Match(list, "<a href=(\\?[^>]*)>下一页").Groups[1].Value;
        Assert.Equal(5, Statuses(site.Get(next)).Length);
        // Setting txtPage to 10 changes the page size, and the next-page link keeps that size.
        list = site.Post("Component.aspx", list, new() { ["__EVENTTARGET"] = "txtPage", ["txtPage"] = "10" });
        Assert.Equal(10, Statuses(list).Length);
        next = "Component.aspx" + Regex.Match(list, "<a href=(\\?[^>]*)>下一页").Groups[1].Value;
        Assert.Equal(10, Statuses(site.Get(next)).Length);
        list = site.Post("Component.aspx", list, new() { ["__EVENTTARGET"] = "DropDownList1", ["DropDownList1"] = "3" });
        // With 10 per page, page 3 of 25 rows holds the last 5.
        Assert.Equal(5, Statuses(list).Length);
    }
}
