/*
 * Gives the tests a browser-like session against SITE_URL or a local default. One HttpClient with
 * its own cookie container keeps the sign-in, and each response sets Html and Location. Submit
 * rebuilds the form from the current Html, so every post carries the view state and the field
 * values last rendered, with the caller's values laid on top. Post, Click, Button, Async and
 * Upload are each built on Submit, while Targets, Name, Text, Tag and Attr read the current Html
 * with regular expressions. Tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A signed-in browser session on the running site: real form posts with view state and event target.
public sealed class Site
{
    /// <summary>
    /// The name prefix of the user control whose fields the tests post. With $ turned into _, it is
    /// also the client id prefix.
    /// </summary>
    public const string Uc = "ucSyllabusFacultyModulePlan$";
    static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Root };
    public string Html = "";
    public Uri Location;

    public static Site SignIn(string empCode)
    {
        var site = new Site();
        site.Get("SYVINORHome.aspx");
        site.Submit("SYVINORHome.aspx", new() { ["txtEmpCode"] = empCode, ["btnSignIn"] = "Sign in" });
        return site;
    }

    public string Get(string path) => Send(http.GetAsync(path).Result);

    public string Submit(string path, Dictionary<string, string> set, params (string Name, string File, byte[] Data)[] files)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, @"<input[^>]*>"))
        {
            // A tag with no type attribute counts as text, as browsers treat it.
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            // Unchecked boxes and radios, along with submit, image and file inputs, are left out,
            // as a browser leaves them out of a post. Buttons come in through set.
            bool unchecked_ = (type == "checkbox" || type == "radio") && !m.Value.Contains("checked");
            if (name != null && !unchecked_ && !new[] { "submit", "image", "file" }.Contains(type)) fields[name] = Attr(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(Html, @"<select[^>]*name=""([^""]*)""[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Groups[2].Value, @"<option[^>]*>").Select(o => o.Value).ToList();
            // A select posts its selected option, or its first option when none is selected. A
            // select with no options posts nothing.
            if (options.Count > 0) fields[WebUtility.HtmlDecode(m.Groups[1].Value)] = Attr(options.FirstOrDefault(o => o.Contains("selected")) ?? options[0], "value");
        }
        foreach (Match m in Regex.Matches(Html, @"<textarea[^>]*name=""([^""]*)""[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            fields[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        // Event target and argument are reset on every post, so an earlier click's target is never
        // sent again unless set names it.
        fields["__EVENTTARGET"] = fields["__EVENTARGUMENT"] = "";
        foreach (var kv in set) fields[kv.Key] = kv.Value;
        // Without files, the form goes url-encoded. With files, it goes multipart, each file under
        // its field name and file name.
        if (files.Length == 0) return Send(http.PostAsync(path, new FormUrlEncodedContent(fields)).Result);
        var multipart = new MultipartFormDataContent();
        foreach (var kv in fields) multipart.Add(new StringContent(kv.Value), kv.Key);
        foreach (var f in files) multipart.Add(new ByteArrayContent(f.Data), f.Name, f.File);
        return Send(http.PostAsync(path, multipart).Result);
    }

    public string Post(Dictionary<string, string> set) => Submit("Default.aspx", set);

    // Clicks the nth link or postback control whose name matches the pattern.
    public string Click(string namePart, int nth = 0) => Post(new() { ["__EVENTTARGET"] = Targets(namePart)[nth] });

    // An async post as an UpdatePanel sends it: Html then holds the delta that the browser applies.
    public string Async(string panel, Dictionary<string, string> set, string source = null)
    {
        // ScriptManager1 gets panel|source. Without a source, the event target in set is used, so
        // set must then carry one.
        set["ScriptManager1"] = panel + "|" + (source ?? set["__EVENTTARGET"]);
        set["__ASYNCPOST"] = "true";
        // The header marks the post as partial-page. It is removed in finally so that later posts
        // get full pages even if this one fails an assert.
        http.DefaultRequestHeaders.Add("X-MicrosoftAjax", "Delta=true");
        try { return Post(set); }
        finally { http.DefaultRequestHeaders.Remove("X-MicrosoftAjax"); }
    }

    // Posts a chosen file on its own, as the AsyncFileUpload does the moment it is chosen; the page stays as it was.
    public void Upload(string id, string file, byte[] data)
    {
        string page = Html;
        // The query names the client id, the prefix with $ turned into _ plus the id, for example
        // ucSyllabusFacultyModulePlan_flu1Que. The file goes under the unique name with $, and
        // these are the two values AsyncFileUpload checks on load.
        Submit("Default.aspx?AsyncFileUploadID=" + Uc.Replace('$', '_') + id, new(), (Uc + id, file, data));
        Html = page;
    }

    public string Button(string name, string value) => Post(new() { [Uc + name] = value });

    /// <summary>
    /// Targets come from __doPostBack calls whose quotes are escaped as &amp;#39;. They are then
    /// filtered as a regex, so a pattern may anchor or use metacharacters.
    /// </summary>
    public List<string> Targets(string pattern) => Regex.Matches(Html, @"__doPostBack\(&#39;([^&]*)&#39;").Select(m => m.Groups[1].Value).Where(t => Regex.IsMatch(t, pattern)).ToList();

    /// <summary>
    /// Returns the first name attribute that contains the part, and throws when none does.
    /// </summary>
    public string Name(string namePart) => Regex.Matches(Html, @"name=""([^""]*)""").Select(m => m.Groups[1].Value).First(n => n.Contains(namePart));

    /// <summary>
    /// The captured tag name is reused to find the closing tag. The inner text is HTML-decoded and
    /// trimmed, and an empty string comes back when nothing matches.
    /// </summary>
    public string Text(string idPart) => WebUtility.HtmlDecode(Regex.Match(Html, @"<(span|a|div|h4)[^>]*id=""[^""]*" + idPart + @"[^""]*""[^>]*>(.*?)</\1>", RegexOptions.Singleline).Groups[2].Value.Trim());

    /// <summary>
    /// Returns the whole opening tag of the first element whose id contains the part, or an empty
    /// string.
    /// </summary>
    public string Tag(string idPart) => Regex.Match(Html, @"<[^>]*id=""[^""]*" + idPart + @"[^""]*""[^>]*>").Value;

    public static string Attr(string tag, string name)
    {
        // The whitespace required before the name keeps, for example, data-value from matching
        // value.
        var m = Regex.Match(tag, @"\s" + name + @"=""([^""]*)""");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    string Send(HttpResponseMessage response)
    {
        // The default handler follows redirects, so this is the URI of the final request.
        Location = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        // Html is set before the status check, so a failed test still leaves the error page
        // readable.
        Assert.NotEqual(HttpStatusCode.InternalServerError, response.StatusCode);
        return Html;
    }

    // Signs in, picks the employee (when the list offers others) and lecture type, and views the subjects.
    public static Site Viewing(string signIn, string empCode = null, string lecType = "T")
    {
        var site = SignIn(signIn);
        var set = new Dictionary<string, string> { [Uc + "drpLecType"] = lecType, [Uc + "btnView"] = "View" };
        // The employee is posted only when asked for, so without one the post sends whichever
        // employee the list renders as selected.
        if (empCode != null) set[Uc + "drpEmployee"] = empCode;
        site.Post(set);
        return site;
    }
}
