namespace TechED_Demo.Web.Controls
{
    public partial class AutoPost
    {
        protected global::System.Web.UI.WebControls.Literal litHead;

        protected global::System.Web.UI.WebControls.Literal litHeadLink;

        protected global::System.Web.UI.WebControls.Literal litBody;
    }
}
