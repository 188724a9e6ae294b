/*
 * Gives each test its own running copy of the site. The constructor copies src into a temporary
 * folder, clears the database and uploads, starts start.sh on a free port, and waits for the list
 * page to answer. Get and Post act as a browser through one cookie-keeping HttpClient, and each
 * answer sets LastUrl. Dispose stops the server and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>The site on a fresh copy of src/ with an empty database, served by start.sh on a free
/// loopback port, and a client that uses its pages as a browser does.</summary>
public sealed class Site : IDisposable
{
    public readonly string Root = Directory.CreateTempSubdirectory("site").FullName;
    public string LastUrl;
    readonly Process server;
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

    public Site()
    {
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo);
        string src = Path.Combine(repo, "src");
        foreach (string dir in Directory.GetDirectories(src, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(Root + dir.Substring(src.Length));
        foreach (string file in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            File.Copy(file, Root + file.Substring(src.Length));
        // File.Delete does nothing when the file is missing, so this holds whether or not src has
        // a database, and the site starts empty either way.
        File.Delete(Path.Combine(Root, "App_Data", "EvreTix.db"));
        if (Directory.Exists(Path.Combine(Root, "UploadFiles"))) Directory.Delete(Path.Combine(Root, "UploadFiles"), true);

        // Port 0 lets the system pick a free port, which is read back and released for the server
        // to take.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        http.BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
        var start = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh"));
        start.Environment["PORT"] = port.ToString();
        start.Environment["SITE"] = Root;
        server = Process.Start(start);
        // Retries every 200 ms until one GET succeeds. The filter lets the 301st failure escape,
        // so startup can wait about a minute before the test fails.
        for (int i = 0; ; i++)
        {
            try { Get("Component.aspx"); return; }
            catch (HttpRequestException) when (i < 300) { Thread.Sleep(200); }
        }
    }

    public string Get(string path)
    {
        return Send(new HttpRequestMessage(HttpMethod.Get, path));
    }

    /// <summary>Posts the page's form back: its hidden and text fields, ticked boxes and chosen
    /// options, then the given fields (a null value drops the field); with a file name, as
    /// multipart with that file in the field "file".</summary>
    public string Post(string path, string page, Dictionary<string, string> fields, string fileName = null, byte[] file = null)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(page, "<input [^>]*>"))
        {
            string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
            // Text and hidden inputs are posted, along with any input marked checked; a checked
            // box without a value is sent as "on", as browsers do.
            if (name != null && (type == "hidden" || type == "text" || m.Value.Contains("checked=")))
                form[name] = Attr(m.Value, "value") ?? "on";
        }
        foreach (Match m in Regex.Matches(page, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            // Only an option written exactly as selected="selected" value=... counts, so a select
            // with no such option is left out.
            Match option = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (option.Success) form[WebUtility.HtmlDecode(m.Groups[1].Value)] = option.Groups[1].Value;
        }
        foreach (var field in fields)
        {
            if (field.Value == null) form.Remove(field.Key);
            else form[field.Key] = field.Value;
        }
        HttpContent content = new FormUrlEncodedContent(form);
        if (fileName != null)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var field in form) multipart.Add(new StringContent(field.Value), field.Key);
            var part = new ByteArrayContent(file);
            part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"file\"", FileName = "\"" + fileName + "\"" };
            multipart.Add(part);
            content = multipart;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });
    }

    public string Send(HttpRequestMessage request)
    {
        using HttpResponseMessage response = http.Send(request);
        string body = response.Content.ReadAsStringAsync().Result;
        if (!response.IsSuccessStatusCode) throw new HttpRequestException(response.StatusCode + ": " + body);
        // RequestMessage is the last request after redirects were followed, so this is the page
        // actually shown.
        LastUrl = response.RequestMessage.RequestUri.PathAndQuery;
        return body;
    }

    /// <summary>Runs SQL on the site's database with the sqlite3 shell.</summary>
    public void Sql(string sql)
    {
        Process.Start("sqlite3", new[] { Path.Combine(Root, "App_Data", "EvreTix.db"), sql }).WaitForExit();
    }

    static string Attr(string tag, string name)
    {
        // The leading space keeps name from matching inside data-name and similar attributes.
        Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    public void Dispose()
    {
        Process.Start("kill", server.Id.ToString()).WaitForExit();
        // kill sends the default terminate signal to the bash process, and if it has not exited
        // within 10 seconds, Kill(true) ends it along with its child processes.
        if (!server.WaitForExit(10000)) server.Kill(true);
        Directory.Delete(Root, true);
    }
}
