/*
 * Saves a new blog post when Submit is clicked. The trimmed title and the editor's HTML go into a
 * Blog, which BlogDAL inserts; the returned row count is discarded.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using URLRewrittingExample.Blogs;


namespace AnExampleOfURLRewriting
{
    public partial class Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Blog objBlog = new Blog(txtTitle.Text.Trim(), blogEditor.Content);
            BlogDAL objDAL=new BlogDAL();
            objDAL.BlogInsert(objBlog);
        }
    }
}
