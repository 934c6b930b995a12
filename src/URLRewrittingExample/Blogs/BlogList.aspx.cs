/*
 * Lists all blog posts and points each title link at a friendly URL. On first load the repeater is
 * bound to GetAllBlogs; for each data row, ItemDataBound sets the link's PostBackUrl through
 * GenerateURL.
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
    public partial class BlogList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ShowBlogList();
            }
        }
        private void ShowBlogList()
        {
            BlogDAL obj=new BlogDAL();
            rptBlog.DataSource=obj.GetAllBlogs();
            rptBlog.DataBind();
        }
        protected void rptBlog_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no Blog, so only data rows are processed.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton lnkTitle = (LinkButton)e.Item.FindControl("lnkTitle");
                lnkTitle.Style.Add("text-decoration", "none");

                Blog objBlog=(Blog)e.Item.DataItem;                
                lnkTitle.PostBackUrl = GenerateURL(objBlog.Title,objBlog.Id);
            }
        }
        /// <summary>
        /// Example: title " C# Tips " with Id 7 becomes "c# tips", then "C-Sharp-tips", giving
        /// "~/Blogs/C-Sharp-tips-7.aspx". The replace runs after ToLower, so "C#" written in any
        /// case is matched.
        /// </summary>
        public static string GenerateURL(string title, int Id)
        {
            title = title.Trim();
            title = title.ToLower();
            title = title.Replace("c#", "C-Sharp");
            title = title.Replace(" ", "-");
            title = title.Trim();
            title = title.Trim(new char[] { '-' });

            title = "~/Blogs/" + title + "-" + Id+ ".aspx";
            
            return title;
        }
    }
}
