/*
 * An image that draws a sort arrow chosen from two view-state values, Display and SortOrder. When
 * child controls are created it sets the size and inline alignment. It then points ImageUrl at a
 * down arrow for DESC, at an up arrow otherwise, or at a transparent pixel when hidden.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TechED_Demo.Utility.UI
{
    /// <summary>
    /// 排序图片
    /// </summary>
    public class SortOrderImage : Image
    {
        /// <summary>
        /// 创建子控件时调用此方法，设置排序图片
        /// </summary>
        protected override void CreateChildControls()
        {
            this.Attributes.Add("align", "absMiddle");
            this.Attributes.Add("hspace", "3");
            this.Width = 9;
            this.Height = 10;

            // Unset values read as hidden and ASC, so a new image shows the transparent pixel,
            // which still fills the 9 by 10 area.
            if (Display)
            {
                if (SortOrder == SortOrderType.DESC)
                {
                    // ResolveUrl maps the "~/" path against the application root, so these images
                    // must exist under images/sort in the site.
                    this.ImageUrl = ResolveUrl("~/images/sort/sort_down.gif");
                }
                else
                {
                    this.ImageUrl = ResolveUrl("~/images/sort/sort_up.gif");
                }
            }
            else
            {
                this.ImageUrl = ResolveUrl("~/images/sort/trans_pixel.gif");
            }
        }

        /// <summary>
        /// 排序类型
        /// </summary>
        public SortOrderType SortOrder
        {
            get
            {
                object ob = ViewState["SortOrder"];
                if (ob != null)
                {
                    return ((SortOrderType)ob);
                }
                else
                {
                    return SortOrderType.ASC;
                }
            }
            set
            {
                ViewState["SortOrder"] = value;
            }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Display
        {
            get
            {
                object ob = ViewState["Display"];
                if (ob != null)
                {
                    return ((bool)ob);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                ViewState["Display"] = value;
            }
        }
    }
}
