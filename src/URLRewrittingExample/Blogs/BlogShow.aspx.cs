/*
 * Shows one post chosen by the "id" query-string value. Page_Init calls the visit increment before
 * Page_Load reads the post, so any count it changes is read back in the same request. A missing id
 * renders nothing, and a non-numeric one makes Convert.ToInt32 throw.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using URLRewrittingExample.Blogs;

namespace URLRewrittingExample.Blogs
{
    public partial class BlogShow : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Request.QueryString.Get("id") != null)
            {
                int id = Convert.ToInt32(Request.QueryString.Get("id"));
                BlogDAL objDAL = new BlogDAL();
                objDAL.BlogVisitorIncrement(id);

            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString.Get("id") != null)
            {                
                int id = Convert.ToInt32(Request.QueryString.Get("id"));
                DisplayBlog(id);
            }
        }
        private void DisplayBlog(int id)
        {
            BlogDAL objDAL=new BlogDAL();
            Blog objBlog= objDAL.GetBlogById(id);
            // When no row matches the id, the page responds 404 and leaves its controls empty.
            if (objBlog == null)
            {
                Response.StatusCode = 404;
                return;
            }
            divTitle.InnerText = objBlog.Title;
            spVisitor.InnerHtml = "<b>Total Visits " + objBlog.Visit + "</b>";
            // The title is set through InnerText, which encodes it, while the stored HTML content
            // passes through HtmlSanitizer before it is written as markup.
            divContent.InnerHtml = new Ganss.Xss.HtmlSanitizer().Sanitize(objBlog.Content);
        }

    }
}
