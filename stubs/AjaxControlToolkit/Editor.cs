// Stand-in for AjaxControlToolkit's HTML editor, not served by NuGet: a multi-line text box holding the HTML.
using System.Web.UI.WebControls;

namespace AjaxControlToolkit.HTMLEditor
{
    public class Editor : TextBox
    {
        public Editor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public string Content
        {
            get { return Text; }
        }
    }
}
