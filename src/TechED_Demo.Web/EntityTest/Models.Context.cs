namespace TechED_Demo.Web {
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// All constructors pass the same default container name, so the unqualified "[Tb1]" query
    /// resolves.
    /// </summary>
    public class TestDBEntities : ObjectContext {
        #region Constructors
    
        /// <summary>
        /// Initializes a new TestDBEntities object using the connection string found in the 'TestDBEntities' section of the application configuration file.
        /// </summary>
        public TestDBEntities()
            : base("name=TestDBEntities", "TestDBEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new TestDBEntities object.
        /// </summary>
        public TestDBEntities(string connectionString)
            : base(connectionString, "TestDBEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new TestDBEntities object.
        /// </summary>
        public TestDBEntities(EntityConnection connection)
            : base(connection, "TestDBEntities")
        {
        }

        #endregion

        #region ObjectSet Properties
    
        public ObjectQuery<Tb1> Tb1
        {
            // The query is built on first access and reused for the life of this context. "[Tb1]"
            // is Entity SQL, resolved against the "TestDBEntities" default container set by every
            // constructor.
            get { return _Tb1  ?? (_Tb1 = CreateQuery<Tb1>("[Tb1]", new ObjectParameter[0])); }
        }
        private ObjectQuery<Tb1> _Tb1;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Adds a new object to the Tb1 EntitySet.
        /// </summary>
        public void AddToTb1(Tb1 tb1)
        {
            // "Tb1" must match the entity set name. The object is tracked as added and inserted on
            // the next SaveChanges.
            base.AddObject("Tb1", tb1);
        }

        #endregion

    }

    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TestDBModel", Name="Tb1")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Tb1 : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Tb1 object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="title">Initial value of the Title property.</param>
        /// <param name="postDate">Initial value of the PostDate property.</param>
        public static Tb1 CreateTb1(Int32 id, String title, DateTime postDate)
        {
            // Sets every non-nullable property. A null title throws from the Title setter.
            Tb1 tb1 = new Tb1();
            tb1.Id = id;
            tb1.Title = title;
            tb1.PostDate = postDate;
            return tb1;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Changing must be reported before the field is written and Changed after, so the
                // change tracker records the original value. Id is the entity key, so changing it
                // on an entity the context tracks is rejected.
                this.ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        private Int32 _Id;
        private string _Title;
        private System.DateTime _PostDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                // The false argument marks Title as non-nullable, so assigning null throws instead
                // of storing it.
                _Title = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Title");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public DateTime PostDate
        {
            get
            {
                return _PostDate;
            }
            set
            {
                this.ReportPropertyChanging("PostDate");
                _PostDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PostDate");
            }
        }

        #endregion

    }

    #endregion

    
}
