namespace URLRewrittingExample.Blogs
{
    public partial class BlogShow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTitle;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spVisitor;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    }
}
