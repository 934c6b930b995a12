/*
 * Rewrites each request whose app-relative path has the form ~/Blogs/<title>-<digits>.aspx to
 * BlogShow.aspx, passing those digits as its id query value.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;

namespace URLRewrittingExample
{
    public class Global : HttpApplication
    {
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // the friendly address that BlogList.GenerateURL makes: ~/Blogs/<title>-<id>.aspx
            Match match = Regex.Match(Request.AppRelativeCurrentExecutionFilePath, @"^~/Blogs/.+-(\d+)\.aspx$");
            if (match.Success)
            {
                // Example: ~/Blogs/My-Post-42.aspx becomes ~/Blogs/BlogShow.aspx?id=42; only the
                // final hyphen-digits group is captured, so the title may hold hyphens.
                Context.RewritePath("~/Blogs/BlogShow.aspx?id=" + match.Groups[1].Value);
            }
        }
    }
}
