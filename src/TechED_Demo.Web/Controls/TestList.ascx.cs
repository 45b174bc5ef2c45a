/*
 * Shows News rows in a repeater, sorted by the field and direction stored in SortSaver1. On first
 * render it draws the sort marks on the page and binds the list. A SortLinkButton click passes the
 * button to ChangeSortOrder, copies its field and order into SortSaver1, redraws the marks and
 * rebinds. ListBind reads SortSaver1, so SortSaver1 must be updated first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;

namespace TechED_Demo.Web.Controls
{
    using TechED_Demo.Web.Data;

    public partial class TestList : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //리스트/폼 전환동안 불필요하게 Sorting속성 초기화되는 것 방지
            if (!IsPostBack)
            {
                //불필요한 생성자 Inflate 비용을 줄이기 위해 static으로 구현
                TechED_Demo.Utility.UI.SortLinkButton.DisplaySortImage(this, SortSaver1.CurrentSortField, string.Empty, SortSaver1.SortOrder);
                ListBind();
            }
        }


        #region SortLinkButton관련 -- 최종 복사분
        public void SortLinkButton_OnClick(object sender, EventArgs e)
        {
            TechED_Demo.Utility.UI.SortLinkButton slb = (TechED_Demo.Utility.UI.SortLinkButton)sender;
            TechED_Demo.Utility.UI.SortLinkButton.ChangeSortOrder(slb);
            // SortSaver1 holds the field as a position in SortFieldList. FindIndex gives -1 when
            // the button's field is not listed.
            SortSaver1.CurrentSortIndex = SortSaver1.SortFieldList.FindIndex(c => c == slb.SortField);
            SortSaver1.SortOrder = slb.SortOrder;


            //불필요한 생성자 Inflate 비용을 줄이기 위해 static으로 구현
            TechED_Demo.Utility.UI.SortLinkButton.DisplaySortImage(this, SortSaver1.CurrentSortField, string.Empty, SortSaver1.SortOrder);

            ListBind();
        }
        #endregion

        private void ListBind()
        {
            TestDBEntities ctx = new TestDBEntities();
            // Builds an Entity SQL ordering in which it is the ObjectQuery's default alias. For
            // example, field Title with an order that renders as DESC gives "it.Title DESC".
            var q = ctx.News.OrderBy(String.Format("it.{0} {1}", SortSaver1.CurrentSortField, SortSaver1.SortOrder));
            rptList.DataSource = q;
            // The query runs against the database only when DataBind enumerates it.
            rptList.DataBind();
        }
    }
}
