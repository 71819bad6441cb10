// Stand-in for the online leaderboard service that src/LeaderBoards.cs talks to
// (its webURL, privateCode and publicCode constants). The board is kept in memory only.
//   GET .../<privateCode>/add/<name>/<use>/<distance>  -> sets that name's two numbers, "OK"
//   GET .../<publicCode>/pipe/                          -> "name|use|distance" lines, highest use first
// Any path prefix before the code is accepted, and requests sent to it as an HTTP proxy
// (absolute address in the request line) are answered the same way.
// Usage: dotnet run --project stubs/LeaderboardServer -- <address:port | http://address:port> <privateCode> <publicCode>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

if (args.Length != 3)
{
    Console.Error.WriteLine("usage: LeaderboardServer <address:port | http://address:port> <privateCode> <publicCode>");
    return 2;
}
string url = args[0].Contains("://") ? args[0] : "http://" + args[0];
string privateCode = args[1], publicCode = args[2];
var board = new Dictionary<string, (int Use, int Distance)>(StringComparer.Ordinal);

var app = WebApplication.CreateBuilder(Array.Empty<string>()).Build();
app.Urls.Add(url);
app.Run(async context =>
{
    // The raw target keeps the name's escapes ('+', %20, %2B); in proxy form it is an absolute address.
    string target = context.Features.Get<IHttpRequestFeature>().RawTarget;
    int cut = target.IndexOfAny(new[] { '?', '#' });
    if (cut >= 0) target = target.Substring(0, cut);
    if (!target.StartsWith("/"))
    {
        int slash = target.IndexOf('/', target.IndexOf("//", StringComparison.Ordinal) + 2);
        target = slash < 0 ? "/" : target.Substring(slash);
    }
    var seg = target.Split('/').Skip(1).ToList();
    if (seg.Count > 0 && seg[^1] == "") seg.RemoveAt(seg.Count - 1);
    int n = seg.Count;
    if (!HttpMethods.IsGet(context.Request.Method)) { context.Response.StatusCode = 404; return; }

    if (n >= 2 && seg[n - 2] == publicCode && seg[n - 1] == "pipe")
    {
        List<string> lines;
        lock (board)
            lines = board.OrderByDescending(e => e.Value.Use).ThenByDescending(e => e.Value.Distance)
                .ThenBy(e => e.Key, StringComparer.Ordinal)
                .Select(e => e.Key + "|" + e.Value.Use + "|" + e.Value.Distance + "\n").ToList();
        context.Response.ContentType = "text/plain; charset=utf-8";
        await context.Response.WriteAsync(string.Concat(lines));
        return;
    }
    if (n >= 5 && seg[n - 5] == privateCode && seg[n - 4] == "add")
    {
        string name = WebUtility.UrlDecode(seg[n - 3]);
        bool numbers = int.TryParse(seg[n - 2], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int use)
            & int.TryParse(seg[n - 1], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int distance);
        if (!numbers || name.Length == 0 || name.IndexOfAny(new[] { '|', '\n', '\r' }) >= 0)
        {
            context.Response.StatusCode = 400;
            await context.Response.WriteAsync("Bad entry");
            return;
        }
        lock (board) board[name] = (use, distance);
        context.Response.ContentType = "text/plain; charset=utf-8";
        await context.Response.WriteAsync("OK");
        return;
    }
    context.Response.StatusCode = 404;
});
app.Run();
return 0;
