using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TechED_Demo.Web.Data
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class TestDBEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new TestDBEntities object using the connection string found in the 'TestDBEntities' section of the application configuration file.
        /// </summary>
        public TestDBEntities() : base("name=TestDBEntities", "TestDBEntities")
        {
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new TestDBEntities object.
        /// </summary>
        public TestDBEntities(string connectionString) : base(connectionString, "TestDBEntities")
        {
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new TestDBEntities object.
        /// </summary>
        public TestDBEntities(EntityConnection connection) : base(connection, "TestDBEntities")
        {
            OnContextCreated();
        }

        partial void OnContextCreated();
        #endregion
        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<News> News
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
        private ObjectQuery<News> _News;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the News EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToNews(News news)
        {
            base.AddObject("News", news);
        }

        #endregion

    }
        #region Entities
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmEntityTypeAttribute(NamespaceName="TestDBModel", Name="News")]
        [Serializable()]
        [DataContractAttribute(IsReference=true)]
        public partial class News : EntityObject
        {
            /// <summary>
            /// Create a new News object.
            /// </summary>
            /// <param name="id">Initial value of the Id property.</param>
            /// <param name="title">Initial value of the Title property.</param>
            /// <param name="postDate">Initial value of the PostDate property.</param>
            public static News CreateNews(global::System.Int32 id, global::System.String title, global::System.DateTime postDate)
            {
                News news = new News();
                news.Id = id;
                news.Title = title;
                news.PostDate = postDate;
                return news;
            }

            #region Primitive Properties
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
            [DataMemberAttribute()]
            public global::System.Int32 Id
            {
                get
                {
                    return _Id;
                }
                set
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
            private global::System.Int32 _Id;
            partial void OnIdChanging(global::System.Int32 value);
            partial void OnIdChanged();
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(IsNullable=false)]
            [DataMemberAttribute()]
            public global::System.String Title
            {
                get
                {
                    return _Title;
                }
                set
                {
                    OnTitleChanging(value);
                    ReportPropertyChanging("Title");
                    _Title = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Title");
                    OnTitleChanged();
                }
            }
            private global::System.String _Title;
            partial void OnTitleChanging(global::System.String value);
            partial void OnTitleChanged();
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(IsNullable=false)]
            [DataMemberAttribute()]
            public global::System.DateTime PostDate
            {
                get
                {
                    return _PostDate;
                }
                set
                {
                    OnPostDateChanging(value);
                    ReportPropertyChanging("PostDate");
                    _PostDate = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PostDate");
                    OnPostDateChanged();
                }
            }
            private global::System.DateTime _PostDate;
            partial void OnPostDateChanging(global::System.DateTime value);
            partial void OnPostDateChanged();
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute()]
            [DataMemberAttribute()]
            public global::System.String Body
            {
                get
                {
                    return _Body;
                }
                set
                {
                    OnBodyChanging(value);
                    ReportPropertyChanging("Body");
                    _Body = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("Body");
                    OnBodyChanged();
                }
            }
            private global::System.String _Body;
            partial void OnBodyChanging(global::System.String value);
            partial void OnBodyChanged();
            #endregion

        }

        #endregion
        
}
