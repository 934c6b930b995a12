namespace AnExampleOfURLRewriting
{
    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.TextBox txtTitle;

        protected global::AjaxControlToolkit.HTMLEditor.Editor blogEditor;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
