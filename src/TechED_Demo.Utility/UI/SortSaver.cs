/*
 * Keeps a grid's sort state, the index of the sorted field and the order, either in view state or
 * in the query string. With EnableUrl off, the two properties read and write view state. With it
 * on, getters parse the query string, and setters redirect to the current URL with the changed
 * parameter, which ends the request. CurrentSortField maps the index into SortFields split on
 * SortFieldsSplitChar. AddQueryStringToUrl builds the redirect URLs, and GotoUrl changes both
 * parameters in one redirect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using TechED_Demo.Utility;

namespace TechED_Demo.Utility.UI
{
    /// <summary>
    /// SortSaver
    /// 此类为重构类
    /// </summary>
    /// <remarks>实现了对排序状态的保存和GridView排序过程的对象化封装</remarks>
    public class SortSaver : WebControl
    {
        /// <summary>
        /// SortSaver
        /// 排序状态保存类
        /// </summary>
        public SortSaver()
        {
            // Sets default query keys "sortid" and "sortorder" and a comma separator; each can be
            // reassigned after construction.
            SortIndexQueryString = "sortid";
            SortOrderQueryString = "sortorder";
            SortFieldsSplitChar = ",".ToCharArray()[0];
        }

        /// <summary>
        /// CurrentSortIndex
        /// 当前的排序序号，默认为0
        /// </summary>
        /// <remarks>以ViewState方式保存，注意ViewState的局部性。
        /// 序号代表了当前哪个列在被排序，比如序号为1时，
        /// SortField属性（参看）也被"ID,Name"的取值变成了"Name"</remarks>
        public int CurrentSortIndex
        {
            get
            {
                if (EnableUrl == true)
                {
                    int rlt = 0;
                    string str = this.Context.Request.QueryString[this.SortIndexQueryString];
                    // A missing or non-numeric parameter fails TryParse and leaves 0, the first
                    // field.
                    int.TryParse(str, out rlt);
                    return rlt;
                }
                else
                {
                    object ob = ViewState["CurrentSortIndex"];
                    if (ob != null)
                    {
                        return ((int)ob);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            set
            {
                if (EnableUrl == true)
                {
                    // Redirecting only on a change means setting the same index again does not
                    // send the page to itself. Redirect with true ends the current request, so
                    // code after the assignment does not run.
                    if (this.CurrentSortIndex != value)
                    {
                        string url = this.Context.Request.Url.AbsoluteUri;
                        string newurl = AddQueryStringToUrl(url, this.SortIndexQueryString, value.ToString());
                        this.Context.Response.Redirect(newurl, true);
                    }
                }
                else
                {
                    ViewState["CurrentSortIndex"] = value;
                } 
            }
        }

        /// <summary>
        /// CurrentSortField
        /// 当前的排序字段
        /// </summary>
        public string CurrentSortField
        {
            // For example, SortFields "ID,Name" with index 1 gives "Name"; an index at or past the
            // field count throws ArgumentOutOfRangeException.
            get { return this.SortFieldList[this.CurrentSortIndex]; }
        }

        /// <summary>
        /// SortFieldList
        /// 排序字段列表，由SortFields随对应分隔符分隔而成如"ID,Name"
        /// </summary>
        public List<string> SortFieldList
        {
            get
            {
                // Builds a new list on every read; splitting a null SortFields throws.
                return this.SortFields.Split(this.SortFieldsSplitChar).ToList<string>();
            }
        }

        private string _SortFields;
        /// <summary>
        /// SortFields
        /// 可以排序的版面字段名
        /// </summary>
        public string SortFields
        {
            get { return _SortFields; }
            set { _SortFields = value; }
        }

        private char _SortFieldsSplitChar;
        /// <summary>
        /// SortFieldsSplitChar
        /// 分隔符
        /// </summary>
        public char SortFieldsSplitChar
        {
            get { return _SortFieldsSplitChar; }
            set { _SortFieldsSplitChar = value; }
        }

        /// <summary>
        /// SortOrder
        /// 当前排序的状态（默认升序排序）
        /// </summary>
        public SortOrderType SortOrder
        {
            get
            {
                if (EnableUrl == true)
                {
                    byte rlt = 0;
                    string str = this.Context.Request.QueryString[this.SortOrderQueryString];
                    byte.TryParse(str, out rlt);
                    // Only 0 and 1 are SortOrderType members, so any other byte falls back to ASC.
                    // For example, "1" gives DESC, while "5" or "abc" gives ASC.
                    if (rlt > 1)
                    {
                        rlt = 0;
                    }
                    return (SortOrderType)rlt;
                }
                else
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
            }
            set
            {
                if (EnableUrl == true)
                {
                    if (this.SortOrder != value)
                    {
                        string url = this.Context.Request.Url.AbsoluteUri;
                        // The order is written as its numeric value, 0 or 1, which is what the
                        // getter parses.
                        string newurl = AddQueryStringToUrl(url, this.SortOrderQueryString, ((byte)value).ToString());
                        this.Context.Response.Redirect(newurl, true);
                    }
                }
                else
                {
                    ViewState["SortOrder"] = value;
                }
            }
        }

        private bool _EnableUrl;
        /// <summary>
        /// EnableUrl
        /// 启用Url
        /// </summary>
        /// <remarks>为true时表示启用Url编码，这个时候此类将按Url编码的方式传递排序的参数</remarks>
        public bool EnableUrl
        {
            get { return _EnableUrl; }
            set { _EnableUrl = value; }
        }

        private string _SortIndexQueryString;
        /// <summary>
        /// SortIndexQueryString
        /// 排序字段的序号
        /// </summary>
        public string SortIndexQueryString
        {
            get { return _SortIndexQueryString; }
            set { _SortIndexQueryString = value; }
        }

        private string _SortOrderQueryString;
        /// <summary>
        /// SortOrderQueryString 
        /// 排序方式，如升序
        /// </summary>
        public string SortOrderQueryString
        {
            get { return _SortOrderQueryString; }
            set { _SortOrderQueryString = value; }
        }

        /// <summary>
        /// Sort
        /// （泛型）排序
        /// </summary>
        public T Sort<T>(Func<T> fun)
        {
            // Runs the supplied delegate once and returns its result; this method reads no sort
            // state, so any use of it happens inside the delegate.
            return fun();
        }

        /// <summary>
        /// GotoUrl
        /// 输出到指定的排序
        /// </summary>
        public void GotoUrl(int sortIndex, SortOrderType sortOrder)
        {
            // Both parameters are written before a single redirect; with EnableUrl off the call
            // does nothing.
            if (EnableUrl == true)
            {
                string url = this.Context.Request.Url.AbsoluteUri;
                string newurl = AddQueryStringToUrl(url, this.SortIndexQueryString, sortIndex.ToString());
                newurl = AddQueryStringToUrl(newurl, this.SortOrderQueryString, ((byte)sortOrder).ToString());
                this.Context.Response.Redirect(newurl, true);
            }
        }

        /// <summary>
        /// AddQueryStringToUrl
        /// 添加Url参数
        /// </summary>
        public static string AddQueryStringToUrl(string url, string qname, string qvalue)
        {
            string rtnUrl = "";
            string qstr = qname + "=";
            // The value is URL-encoded through the current HttpContext, so this static method
            // still needs a live request.
            qvalue = HttpContext.Current.Server.UrlEncode(qvalue);
            string qPattern = @"([?]|[&])" + qstr + @"([^&]*)";

            // An existing parameter is replaced in place, keeping its leading ? or &. For example,
            // "/list.aspx?sortid=2&sortorder=0" with sortid 3 gives
            // "/list.aspx?sortid=3&sortorder=0".
            if (url.IndexOf(qstr) > -1)
            {
                Regex re = new Regex(qPattern, RegexOptions.IgnoreCase);
                rtnUrl = re.Replace(url, "$1" + qstr + qvalue);
            }
            else
            {
                //根据URL中是否已经包含“?”来确定使用何种分隔符
                char chr = '&';
                if (url.IndexOf("?") == -1)
                {
                    chr = '?';
                }
                // For example, "/list.aspx" becomes "/list.aspx?sortid=3", and "/list.aspx?page=2"
                // becomes "/list.aspx?page=2&sortid=3".
                rtnUrl = url + chr + qstr + qvalue;
            }
            return rtnUrl;
        }
    }
}
