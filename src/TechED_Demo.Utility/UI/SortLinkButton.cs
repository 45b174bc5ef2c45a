/*
 * A sort header that pairs a LinkButton with a SortOrderImage arrow. Text and OnClientClick pass
 * through to the link, and SortOrder and DisplayImage pass through to the image; each accessor
 * first calls EnsureChildControls so the children exist. SortField and SortGroup live in this
 * control's own view state. A click on the link is raised again as this control's Click event, and
 * the static helpers flip a button's order or show the arrow only on the button whose group and
 * field match the active sort.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TechED_Demo.Utility.UI
{
    /// <summary>
    /// SortLinkButton
    /// SortLinkButton列表排序控件（排序链接）
    /// 此类为重构类
    /// </summary>
    /// <remarks>
    /// 集成了LinkButton和SortOrderImage</remarks>
    [DefaultProperty("Text"), ToolboxData("<{0}:SortLinkButton runat=server></{0}:SortLinkButton>")]
    public class SortLinkButton : CompositeControl
    {
        /// <summary>
        /// Keys into the Events list; being static, each key is one object shared by all instances.
        /// </summary>
        private static readonly object EventClick = new object();
        private static readonly object EventCommand = new object();

        /// <summary>
        /// CreateChildControls
        /// 创建LinkButton和SortOrderImage
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clearing first stops the children from being added twice if creation runs again. The
            // fixed IDs give the link a stable UniqueID, which postback uses to route the click
            // back to it.
            Controls.Clear();

            _LinkButton = new LinkButton();
            _SortOrderImage = new SortOrderImage();

            _LinkButton.ID = "lbtnSort";
            // The click goes through on_click so subscribers see this composite, not the inner
            // LinkButton, as the sender.
            _LinkButton.Click += new EventHandler(on_click);

            _SortOrderImage.ID = "soiSort";

            Controls.Add(_LinkButton);
            Controls.Add(_SortOrderImage);
        }

        LinkButton _LinkButton;
        SortOrderImage _SortOrderImage;
        /// <summary>
        /// OnClientClick
        /// 客户端脚本
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string OnClientClick
        {
            get
            {
                EnsureChildControls();
                return _LinkButton.OnClientClick;
            }
            set
            {
                EnsureChildControls();
                _LinkButton.OnClientClick = value;
            }
        }
        /// <summary>
        /// Text
        /// LinkButton上的文字
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Text
        {
            get
            {
                EnsureChildControls();
                return _LinkButton.Text;
            }
            set
            {
                EnsureChildControls();
                _LinkButton.Text = value;
            }
        }

        /// <summary>
        /// SortField
        /// 排序字段
        /// </summary>
        public string SortField
        {
            get
            {
                object ob = ViewState["SortField"];
                if (ob != null)
                {
                    return ((string)ob);
                }
                else
                {
                    // An unset field reads as "Id", so any button without SortField matches the
                    // field "Id" in DisplaySortImage.
                    return ("Id");
                }
            }
            set
            {
                ViewState["SortField"] = value;
            }
        }
        /// <summary>
        /// SortGroup
        /// 排序分组
        /// </summary>
        public string SortGroup
        {
            get
            {
                object ob = ViewState["SortGroup"];
                if (ob != null)
                {
                    return ((string)ob);
                }
                else
                {
                    return (string.Empty);
                }
            }
            set
            {
                ViewState["SortGroup"] = value;
            }
        }
        
        /// <summary>
        /// SortOrder
        /// 排序类型
        /// </summary>
        public SortOrderType SortOrder
        {
            get
            {
                EnsureChildControls();
                // The order is stored in the child image's view state, so this property and the
                // drawn arrow read the same value.
                return _SortOrderImage.SortOrder;
            }
            set
            {
                this.EnsureChildControls();
                _SortOrderImage.SortOrder = value;
            }
        }
        /// <summary>
        /// DisplayImage
        /// 是否显示
        /// </summary>
        public bool DisplayImage
        {
            get
            {
                this.EnsureChildControls();
                return _SortOrderImage.Display;
            }
            set
            {
                this.EnsureChildControls();
                _SortOrderImage.Display = value;
            }
        }

        #region Event
        /// <summary>
        /// Click
        /// 自定义Click事件
        /// </summary>
        /// <remarks>
        /// 这个是排序的核心实现部分，当访问者重复点击排序列连接时，
        /// 排序的状态自动切换
        /// </remarks>
        public event EventHandler Click
        {
            add
            {
                Events.AddHandler(SortLinkButton.EventClick, value);
            }
            remove
            {
                Events.RemoveHandler(SortLinkButton.EventClick, value);
            }
        }
        /// <summary>
        /// OnClick
        /// 触发Click事件
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            // Handlers are looked up when the event is raised; with none attached, nothing
            // happens.
            EventHandler evt = (EventHandler)Events[SortLinkButton.EventClick];
            if (evt != null)
            {
                evt(this, e);
            }
        }
        private void on_click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
        #endregion

        #region Static Method
        /// <summary>
        /// ChangeSortOrder
        /// 改变排序顺序
        /// </summary>
        public static void ChangeSortOrder(SortLinkButton sortButton)
        {
            // A click does not flip the order by itself; handlers call this method. ASC becomes
            // DESC, and DESC or any other value becomes ASC.
            if (sortButton.SortOrder == SortOrderType.ASC)
            {
                sortButton.SortOrder = SortOrderType.DESC;
            }
            else
            {
                sortButton.SortOrder = SortOrderType.ASC;
            }
        }
        /// <summary>
        /// DisplaySortImage
        /// 显示排序图片
        /// </summary>
        public static void DisplaySortImage(Control control, string sortField, string sortGroup, SortOrderType sortOrder)
        {
            // Only direct children of the given control are checked, so buttons in nested
            // containers are not updated.
            foreach (Control ctr in control.Controls)
            {
                if (ctr is SortLinkButton)
                {
                    SortLinkButton slBtn = (SortLinkButton)ctr;
                    // A button matches only when both its group and its field equal the arguments,
                    // compared case-sensitively. The match gets the active order and shows its
                    // arrow, and every other button hides its arrow.
                    if (slBtn.SortGroup == sortGroup && slBtn.SortField == sortField)
                    {
                        slBtn.SortOrder = sortOrder;
                        slBtn.DisplayImage = true;
                    }
                    else
                    {
                        slBtn.DisplayImage = false;
                    }
                }//if (ctr is SortLinkButton)
            }
        }
        #endregion
    }
}
