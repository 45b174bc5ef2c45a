/*
 * Builds three runs of HTML table cells from the public property names of the type named by
 * ModelTypeName, and puts them in three literals on first render. The header cells hold text
 * inputs showing each name. The link cells call chooseall(). The body cells are empty inputs
 * tagged with a fieldName attribute. ModelTypeName must be set before Page_Load runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

namespace TechED_Demo.Web.Controls
{
    public partial class AutoPost : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                // In each format, {0} takes one property name, giving one cell per property.
                string headTextFormat = @"<td><input type=""text"" style=""width:100px;text-align:center;"" value=""{0}"" /></td>";
                string headLinkTextFormat = @"<td><a href=""javascript:void(0);"" onclick=""chooseall();"">{0}</a></td>";
                string bodyTextFormat = @"<td align=""center""><input type=""text"" fieldName=""{0}"" style=""width:100px;text-align:center;"" /></td>";
                // Type.GetType returns null for an unresolvable name, so GetProperties would then
                // throw. Without an assembly-qualified name, only the calling assembly and
                // mscorlib are searched. For News, the list holds Id, Title, PostDate and Body,
                // plus the public properties inherited from EntityObject.
                var props = Type.GetType(ModelTypeName).GetProperties();
                var fieldNames = new List<string>();
                foreach (var prop in props)
                {
                    fieldNames.Add(prop.Name);
                }

                var sbHeadText = new System.Text.StringBuilder();
                foreach (var fieldName in fieldNames)
                {
                    sbHeadText.AppendFormat(headTextFormat, fieldName);
                }

                var sbHeadLinkText = new System.Text.StringBuilder();
                foreach (var fieldName in fieldNames)
                {
                    sbHeadLinkText.AppendFormat(headLinkTextFormat, fieldName);
                }

                var sbBodyText = new System.Text.StringBuilder();
                foreach (var fieldName in fieldNames)
                {
                    sbBodyText.AppendFormat(bodyTextFormat, fieldName);
                }
                
                // The three cell runs line up because each is built from the same fieldNames list.
                litHead.Text = sbHeadText.ToString();
                litHeadLink.Text = sbHeadLinkText.ToString();
                litBody.Text = sbBodyText.ToString();
            }

       }

        /// <summary>
        /// Stays null until the property is set.
        /// </summary>
        string f_ModelTypeName;

        public string ModelTypeName
        {
            get { return f_ModelTypeName; }
            set { f_ModelTypeName = value; }
        }
    }
}
