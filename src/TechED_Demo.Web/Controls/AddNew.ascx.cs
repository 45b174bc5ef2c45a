/*
 * Loads a News row picked by the id in the query string into this control on first render, and on
 * button click saves the control's values back as a News entity. A positive id means the save is
 * an update; any other id means an insert.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TechED_Demo.Utility.ExtenMethods;

namespace TechED_Demo.Web.Controls
{
    using TechED_Demo.Web.Data;

    public partial class AddNew : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id;
                // TryParse leaves id at 0 when the value is missing or not a number, so those
                // requests skip loading.
                int.TryParse(Request.QueryString["id"], out id);
                if (id > 0)
                {
                    TestDBEntities ctx = new TestDBEntities();
                    var q = ctx.News.First(it=>it.Id==id);
                    this.ReadAllPropertyToTextBox(q);
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            News news = this.WriteAllPropertyFromTextBox<News>();
            var ctx = new TestDBEntities();
            int id;
            int.TryParse(Request.QueryString["id"], out id);
            if (id > 0)
            {
                // Attaching and marking the object Modified makes SaveChanges write an update
                // without first reading the row. The object's Id must match an existing row.
                ctx.AttachTo("News", news);
                ctx.ObjectStateManager.ChangeObjectState(news, EntityState.Modified);
            }
            else
                ctx.AddToNews(news);
            // Runs the pending insert or update.
            ctx.SaveChanges();
        }
    }
}
