using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using CyvoTra.Core.Web;

[assembly: EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: EdmRelationshipAttribute("CyvoTradb", "BaseObjectBaseObject", "BaseObject", RelationshipMultiplicity.ZeroOrOne, typeof(BaseObject), "BaseObject1", RelationshipMultiplicity.Many, typeof(BaseObject))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "BaseComponentBaseComponent1", "BaseComponent", RelationshipMultiplicity.ZeroOrOne, typeof(NMRObject), "BaseComponent1", RelationshipMultiplicity.Many, typeof(NMRObject))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "BaseEntryNumberedAuthor", "BaseEntry", RelationshipMultiplicity.One, typeof(NMRObject), "NumberedAuthor", RelationshipMultiplicity.Many, typeof(NumberedAuthor))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "NumberedAuthorUser", "User", RelationshipMultiplicity.One, typeof(User), "NumberedAuthor", RelationshipMultiplicity.Many, typeof(NumberedAuthor))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "UserHardObject", "User", RelationshipMultiplicity.One, typeof(User), "HardObject", RelationshipMultiplicity.Many, typeof(HardObject))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "UserBaseObject_JunkCounter", "User", RelationshipMultiplicity.Many, typeof(User), "BaseObject", RelationshipMultiplicity.Many, typeof(BaseObject))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "ExperimentUser", "User", RelationshipMultiplicity.One, typeof(User), "Experiment", RelationshipMultiplicity.Many, typeof(Experiment))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "ExperimentHardObject", "HardObject", RelationshipMultiplicity.ZeroOrOne, typeof(HardObject), "Experiment", RelationshipMultiplicity.Many, typeof(Experiment))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "ExperimentSample", "Sample", RelationshipMultiplicity.One, typeof(Sample), "Experiment", RelationshipMultiplicity.Many, typeof(Experiment))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "ExperimentSpectrometer", "Spectrometer", RelationshipMultiplicity.One, typeof(Spectrometer), "Experiment", RelationshipMultiplicity.Many, typeof(Experiment))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "ExperimentSetup", "Setup", RelationshipMultiplicity.One, typeof(Setup), "Experiment", RelationshipMultiplicity.Many, typeof(Experiment))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "NamedComponentSetup", "Setup", RelationshipMultiplicity.One, typeof(Setup), "NamedComponent", RelationshipMultiplicity.Many, typeof(NamedComponent))]
[assembly: EdmRelationshipAttribute("CyvoTradb", "NamedComponentComponent", "Component", RelationshipMultiplicity.One, typeof(Component), "NamedComponent", RelationshipMultiplicity.Many, typeof(NamedComponent))]

#endregion

namespace CyvoTra.Core.Web
{
    #region Contexts

    /// <summary>
    /// The object context of CyvoTradb, built from the connection string named CyvoTradbContainer
    /// in the application's config.
    /// </summary>
    public partial class CyvoTradbContainer : ObjectContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new CyvoTradbContainer object using the connection string found in the 'CyvoTradbContainer' section of the application configuration file.
        /// </summary>
        public CyvoTradbContainer() : base("name=CyvoTradbContainer", "CyvoTradbContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties

        /// <summary>
        /// Users by their Username.
        /// </summary>
        public ObjectSet<User> Users
        {
            get
            {
                if ((_Users == null))
                {
                    _Users = base.CreateObjectSet<User>("Users");
                }
                return _Users;
            }
        }
        private ObjectSet<User> _Users;

        /// <summary>
        /// Every BaseObject: spectrometers, samples, setups and components.
        /// </summary>
        public ObjectSet<BaseObject> BaseObjects
        {
            get
            {
                if ((_BaseObjects == null))
                {
                    _BaseObjects = base.CreateObjectSet<BaseObject>("BaseObjects");
                }
                return _BaseObjects;
            }
        }
        private ObjectSet<BaseObject> _BaseObjects;

        #endregion

        #region AddTo Methods

        /// <summary>
        /// Deprecated Method for adding a new object to the Users EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUsers(User user)
        {
            base.AddObject("Users", user);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the BaseObjects EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToBaseObjects(BaseObject baseObject)
        {
            base.AddObject("BaseObjects", baseObject);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the NumberedAuthors EntitySet.
        /// </summary>
        public void AddToNumberedAuthors(NumberedAuthor numberedAuthor)
        {
            base.AddObject("NumberedAuthors", numberedAuthor);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the NamedComponents EntitySet.
        /// </summary>
        public void AddToNamedComponents(NamedComponent namedComponent)
        {
            base.AddObject("NamedComponents", namedComponent);
        }

        #endregion
    }

    #endregion
}
