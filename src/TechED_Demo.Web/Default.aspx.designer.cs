namespace TechED_Demo.Web
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::TechED_Demo.Web.Controls.AutoPost AutoPost1;
    }
}
