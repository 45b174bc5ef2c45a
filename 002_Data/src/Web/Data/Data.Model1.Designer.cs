#pragma warning disable 1591

namespace TechED_Demo.Web.Data
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class TestDBEntities : global::System.Data.Objects.ObjectContext
    {
        #region Private Fields
        private global::System.Data.Objects.ObjectQuery<News> _News;
        #endregion
        #region Constructors
    	
        public TestDBEntities()
            : base("name=TestDBEntities", "TestDBEntities")
        {
            OnContextCreated();
        }
    
        public TestDBEntities(string connectionString)
            : base(connectionString, "TestDBEntities")
        {
            OnContextCreated();
        }
    
        public TestDBEntities(global::System.Data.EntityClient.EntityConnection connection)
            : base(connection, "TestDBEntities")
        {
            OnContextCreated();
        }
        #endregion
    	#region Partial Methods
        partial void OnContextCreated();
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectQuery<News> News
        {
            get
            {
                if ((_News == null))
                {
                    _News = base.CreateQuery<News>("[News]");
                }
                return _News;
            }
        }
    	#endregion
        #region AddTo Methods
        public void AddToNews(News news)
        {
            base.AddObject("News", news);
        }

        #endregion
    }

    #endregion

    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TestDBModel", Name="News")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class News : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Private Fields
        private int _Id;
        private string _Title;
        private global::System.DateTime _PostDate;
        private string _Body;
        #endregion
        #region Factory Method
    
        /// <summary>
        /// Create a new News object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="title">Initial value of the Title property.</param>
        /// <param name="postDate">Initial value of the PostDate property.</param>
        public static News CreateNews(int id, string title, global::System.DateTime postDate)
        {
            News news = new News();
            news.Id = id;
            news.Title = title;
            news.PostDate = postDate;
            return news;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                    ReportPropertyChanging("Title");
                    _Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Title");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime PostDate
        {
            get
            {
                return _PostDate;
            }
            set
            {
                    ReportPropertyChanging("PostDate");
                    _PostDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PostDate");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Body
        {
            get
            {
                return _Body;
            }
            set
            {
                    ReportPropertyChanging("Body");
                    _Body = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("Body");
            }
        }
        #endregion
    
    }
    
    #endregion
    
}

#pragma warning restore 1591
