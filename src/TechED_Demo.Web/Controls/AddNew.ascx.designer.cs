namespace TechED_Demo.Web.Controls
{
    public partial class AddNew
    {
        protected global::TechED_Demo.Utility.UI.EntityTextBox txtId;

        protected global::TechED_Demo.Utility.UI.EntityTextBox txtTitle;

        protected global::TechED_Demo.Utility.UI.EntityTextBox txtPostDate;

        protected global::TechED_Demo.Utility.UI.EntityTextBox txtBody;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
