namespace TechED_Demo.Web.Controls
{
    public partial class TestList
    {
        protected global::TechED_Demo.Utility.UI.SortSaver SortSaver1;

        protected global::TechED_Demo.Utility.UI.SortLinkButton SortLinkButton1;

        protected global::TechED_Demo.Utility.UI.SortLinkButton SortLinkButton2;

        protected global::TechED_Demo.Utility.UI.SortLinkButton SortLinkButton3;

        protected global::System.Web.UI.WebControls.Repeater rptList;
    }
}
