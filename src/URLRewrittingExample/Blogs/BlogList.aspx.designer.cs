namespace URLRewrittingExample.Blogs
{
    public partial class BlogList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Repeater rptBlog;
    }
}
