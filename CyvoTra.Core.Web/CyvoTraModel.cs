/*
 * Defines the Entity Framework entity classes mapped to the CyvoTradb model: NMRObject with a
 * Setup branch and an abstract Component branch (Pulseprogram, Wave, Cpd, Script), plus
 * Experiment, which links a Setup to a Sample, User and Spectrometer. Each scalar property
 * declared here writes through ReportPropertyChanging, StructuralObject.SetValidValue and
 * ReportPropertyChanged, so the change tracker sees old and new values and non-nullable strings
 * reject null. Navigation properties keep no fields and read or write related ends through the
 * RelationshipManager by association and role name. The static Create methods build new instances
 * by passing each argument through these setters.
 */
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ComponentModel;
using System.Runtime.Serialization;
using CyvoTra.Core;
using System.Xml.Serialization;

namespace CyvoTra.Core.Web
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="NMRObject")]
    [KnownType(typeof(Setup))]
    [KnownType(typeof(Component))]
    public class NMRObject : BaseObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new NMRObject object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static NMRObject CreateNMRObject(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script, global::System.String versionInfo, global::System.Int32 versionNumber)
        {
            // The new instance is not attached to any context here; the caller must add or attach
            // it before saving. Each assignment below goes through a property setter, so a null
            // string argument for a non-nullable property throws at that step and no object is
            // returned. IsPrivate is not a parameter, so a created object keeps its field default
            // of true.
            NMRObject nMRObject = new NMRObject();
            nMRObject.Id = id;
            nMRObject.Name = name;
            // Datetime, Info, Script, VersionInfo and VersionNumber are not declared in this
            // class, so their checks and change notification come from the inherited setters.
            nMRObject.Datetime = datetime;
            nMRObject.Info = info;
            nMRObject.Script = script;
            nMRObject.VersionInfo = versionInfo;
            nMRObject.VersionNumber = versionNumber;
            return nMRObject;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public bool IsPrivate
        {
            get
            {
                return _IsPrivate;
            }
            // The setter order matters. ReportPropertyChanging lets a tracking context record the
            // current value before it is overwritten. ReportPropertyChanged then marks the
            // property modified and raises PropertyChanged. A tracked entity rejects a Changed
            // call that has no matching Changing call first.
            set
            {
                this.ReportPropertyChanging("IsPrivate");
                // For a value type such as bool, SetValidValue has no null to reject, so it only
                // passes the value through.
                _IsPrivate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsPrivate");
            }
        }
        /// <summary>
        /// Starts as true, so an object built with new or CreateNMRObject is private until this is
        /// set to false. When an entity is read from the store, the stored column value replaces
        /// the default.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private bool _IsPrivate = true;

        /// <summary>
        /// All Developments of a NMRObject
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "BaseComponentBaseComponent1", "BaseComponent1")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public EntityCollection<NMRObject> Developments
        {
            // Developments and Template are the two ends of the same self-referencing association,
            // CyvoTradb.BaseComponentBaseComponent1. This getter asks for the many end,
            // BaseComponent1, and the RelationshipManager returns the same collection object on
            // each call. Adding an object X here makes this object X's Template, and the reverse
            // holds as well.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NMRObject>("CyvoTradb.BaseComponentBaseComponent1", "BaseComponent1");
            }
            set
            {
                // A null assignment is ignored and the current collection stays in place.
                // InitializeRelatedCollection is meant for attaching a collection to an entity
                // that has none yet, as a serializer does on deserialization. It is not a way to
                // replace the related entities of a tracked object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NMRObject>("CyvoTradb.BaseComponentBaseComponent1", "BaseComponent1", value);
                }
            }
        }

        /// <summary>
        /// Template of a NMRObject
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "BaseComponentBaseComponent1", "BaseComponent")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public NMRObject Template
        {
            // Reads the single-valued BaseComponent end of the self-association. It returns null
            // when no template is set or when the template has not been loaded into memory.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NMRObject>("CyvoTradb.BaseComponentBaseComponent1", "BaseComponent").Value;
            }
            // Unlike the collection setters, null is passed straight through, so assigning null
            // removes the link to the template. Assigning an object also adds this object to that
            // template's Developments collection.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NMRObject>("CyvoTradb.BaseComponentBaseComponent1", "BaseComponent").Value = value;
            }
        }

        /// <summary>
        /// Template reference of a NMRObject
        /// </summary>
        [Browsable(false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [DataMember]
        public EntityReference<NMRObject> TemplateReference
        {
            // Exposes the EntityReference object itself rather than its Value, so callers can call
            // Load or read the related EntityKey without fetching the template.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NMRObject>("CyvoTradb.BaseComponentBaseComponent1", "BaseComponent");
            }
            set
            {
                // As with Developments, a null assignment is ignored, and a non-null reference is
                // installed only through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NMRObject>("CyvoTradb.BaseComponentBaseComponent1", "BaseComponent", value);
                }
            }
        }

        /// <summary>
        /// All Authors <see cref="CyvoTra.Core.Web.NumberedAuthor"/> of a NMRObject
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "BaseEntryNumberedAuthor", "NumberedAuthor")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public EntityCollection<NumberedAuthor> Authors
        {
            // Reads the NumberedAuthor end of CyvoTradb.BaseEntryNumberedAuthor. Author order or
            // numbering, if any, lives on the NumberedAuthor entities and not in this collection.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NumberedAuthor>("CyvoTradb.BaseEntryNumberedAuthor", "NumberedAuthor");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NumberedAuthor>("CyvoTradb.BaseEntryNumberedAuthor", "NumberedAuthor", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps the runtime type of this object to a ComponentType value. It uses is tests, so a
        /// class derived from one of these five types maps the same way as its base. A plain
        /// NMRObject or any other subclass throws ArgumentException, so callers must not pass
        /// NMRObject instances of other types.
        /// </summary>
        public ComponentType GetComponentType()
        {
            // The five types are separate branches (Setup derives from NMRObject, the other four
            // from Component), so the order of the tests does not change the result. For a Wave,
            // the Setup and Pulseprogram tests fail and the method returns
            // ComponentType.WaveShape.
            if (this is Setup)
                return ComponentType.Setup;
            else if (this is Pulseprogram)
                return ComponentType.PulseProgram;
            else if (this is Wave)
                return ComponentType.WaveShape;
            else if (this is Cpd)
                return ComponentType.CPD;
            else if (this is Script)
                return ComponentType.Script;
            else
                throw new ArgumentException("Incorrect object type.");
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Setup")]
    public class Setup : NMRObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Setup object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Setup CreateSetup(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script, global::System.String versionInfo, global::System.Int32 versionNumber, global::System.String type)
        {
            // Sets the inherited NMRObject values first, then Type, which is declared on Setup.
            // Dimentionality is not a parameter and stays 0 until it is set.
            Setup setup = new Setup();
            setup.Id = id;
            setup.Name = name;
            setup.Datetime = datetime;
            setup.Info = info;
            setup.Script = script;
            setup.VersionInfo = versionInfo;
            setup.VersionNumber = versionNumber;
            // Type is non-nullable, so passing null throws here, after the earlier properties have
            // already been assigned on an object that is then discarded.
            setup.Type = type;
            return setup;
        }

        #endregion
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public byte Dimentionality
        {
            get
            {
                return _Dimentionality;
            }
            // The setter follows the same Changing, SetValidValue, Changed sequence as IsPrivate,
            // so a tracked Setup is marked modified when this changes.
            set
            {
                this.ReportPropertyChanging("Dimentionality");
                // Being a byte, the value can only range from 0 to 255. A larger int must be cast
                // by the caller, and an unchecked cast wraps, so 258 becomes 2.
                _Dimentionality = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Dimentionality");
            }
        }
        /// <summary>
        /// Holds 0 until it is assigned or loaded from the store.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private byte _Dimentionality;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public string Type
        {
            get
            {
                return _Type;
            }
            // Passing false to SetValidValue marks the value as not nullable. Assigning null
            // raises a ConstraintException before _Type changes, and an empty string is accepted.
            set
            {
                this.ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Type");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private string _Type;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "NamedComponentSetup", "NamedComponent")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public EntityCollection<NamedComponent> NamedComponents
        {
            // This collection uses the CyvoTradb.NamedComponentSetup association.
            // Component.NamedComponents uses the separate CyvoTradb.NamedComponentComponent
            // association, so the two properties share a name but not their data.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NamedComponent>("CyvoTradb.NamedComponentSetup", "NamedComponent");
            }
            set
            {
                // A null assignment is ignored; only a non-null collection is installed through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NamedComponent>("CyvoTradb.NamedComponentSetup", "NamedComponent", value);
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Experiment")]
    public class Experiment : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Experiment object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="remark">Initial value of the Remark property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Experiment CreateExperiment(global::System.Guid id, global::System.String remark, global::System.String name, global::System.DateTime datetime, global::System.String script)
        {
            // Experiment derives directly from EntityObject, not from NMRObject, so it declares
            // its own Id, Name, Datetime and Script. All three string arguments must be non-null
            // or the matching setter throws. Sample, User, Spectrometer and Setup are not set here
            // and must be linked through the navigation properties afterwards.
            Experiment experiment = new Experiment();
            experiment.Id = id;
            experiment.Remark = remark;
            experiment.Name = name;
            experiment.Datetime = datetime;
            experiment.Script = script;
            return experiment;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            // Id is the entity key (EntityKeyProperty=true). It identifies the Experiment within a
            // context and should be set before the entity is attached, because a tracked entity
            // does not accept a change to its key.
            set
            {
                // For a key property, ReportPropertyChanging is where a tracking context checks
                // whether the key may still change. That check runs before _Id is overwritten.
                this.ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.Guid _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public global::System.String Remark
        {
            get
            {
                return _Remark;
            }
            // Remark is declared non-nullable, so a missing remark must be stored as an empty
            // string rather than null.
            set
            {
                this.ReportPropertyChanging("Remark");
                _Remark = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Remark");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _Remark;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // SetValidValue with false throws a ConstraintException for null, so the name
                // check happens on assignment and not only at save time.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public global::System.DateTime Datetime
        {
            get
            {
                return _Datetime;
            }
            // DateTime is a value type, so it cannot be null. An Experiment that never had
            // Datetime set keeps default(DateTime).
            set
            {
                this.ReportPropertyChanging("Datetime");
                _Datetime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Datetime");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.DateTime _Datetime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public global::System.String Script
        {
            get
            {
                return _Script;
            }
            set
            {
                this.ReportPropertyChanging("Script");
                // Same null rule as Name and Remark: Script on an Experiment must be a string,
                // possibly empty.
                _Script = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Script");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _Script;

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "ExperimentSample", "Sample")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public global::CyvoTra.Core.Web.Sample Sample
        {
            get
            {
                // Reads the Sample end of CyvoTradb.ExperimentSample. It returns null when no
                // sample is linked or when the related entity has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Sample>("CyvoTradb.ExperimentSample", "Sample").Value;
            }
            // Assigning null here clears the link to the sample; assigning an entity replaces the
            // previous one.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Sample>("CyvoTradb.ExperimentSample", "Sample").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [DataMember]
        public EntityReference<global::CyvoTra.Core.Web.Sample> SampleReference
        {
            get
            {
                // Returns the EntityReference rather than the Sample, so the link can be loaded
                // explicitly or inspected by key without materializing the Sample.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Sample>("CyvoTradb.ExperimentSample", "Sample");
            }
            set
            {
                // Null is ignored; a non-null reference is installed through
                // InitializeRelatedReference, as a deserializer does.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CyvoTra.Core.Web.Sample>("CyvoTradb.ExperimentSample", "Sample", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "ExperimentUser", "User")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public global::CyvoTra.Core.Web.User User
        {
            get
            {
                // Same pattern as Sample, over the CyvoTradb.ExperimentUser association. Null
                // means no linked or loaded User.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.User>("CyvoTradb.ExperimentUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.User>("CyvoTradb.ExperimentUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [DataMember]
        public EntityReference<global::CyvoTra.Core.Web.User> UserReference
        {
            get
            {
                // Gives access to the User link's EntityReference for explicit loading or key
                // inspection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.User>("CyvoTradb.ExperimentUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CyvoTra.Core.Web.User>("CyvoTradb.ExperimentUser", "User", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "ExperimentSpectrometer", "Spectrometer")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public global::CyvoTra.Core.Web.Spectrometer Spectrometer
        {
            get
            {
                // Same pattern as Sample, over CyvoTradb.ExperimentSpectrometer. Null means no
                // linked or loaded Spectrometer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Spectrometer>("CyvoTradb.ExperimentSpectrometer", "Spectrometer").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Spectrometer>("CyvoTradb.ExperimentSpectrometer", "Spectrometer").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [DataMember]
        public EntityReference<global::CyvoTra.Core.Web.Spectrometer> SpectrometerReference
        {
            get
            {
                // The Spectrometer link's EntityReference, which can be loaded explicitly or
                // inspected by key without materializing the Spectrometer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Spectrometer>("CyvoTradb.ExperimentSpectrometer", "Spectrometer");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CyvoTra.Core.Web.Spectrometer>("CyvoTradb.ExperimentSpectrometer", "Spectrometer", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "ExperimentSetup", "Setup")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public global::CyvoTra.Core.Web.Setup Setup
        {
            get
            {
                // Links an Experiment to one Setup over CyvoTradb.ExperimentSetup. The property
                // type is the Setup entity, which is an NMRObject, so an Experiment refers to a
                // specific versioned Setup object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Setup>("CyvoTradb.ExperimentSetup", "Setup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Setup>("CyvoTradb.ExperimentSetup", "Setup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [DataMember]
        public EntityReference<global::CyvoTra.Core.Web.Setup> SetupReference
        {
            get
            {
                // The EntityReference behind Setup, usable to load the linked Setup on demand.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CyvoTra.Core.Web.Setup>("CyvoTradb.ExperimentSetup", "Setup");
            }
            set
            {
                // A null assignment is ignored here, unlike the Setup property, where null unlinks
                // the Setup.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CyvoTra.Core.Web.Setup>("CyvoTradb.ExperimentSetup", "Setup", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Component")]
    [KnownType(typeof(Script))]
    [KnownType(typeof(Pulseprogram))]
    [KnownType(typeof(Wave))]
    [KnownType(typeof(Cpd))]
    public abstract class Component : NMRObject
    {
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public string Content
        {
            // Content is the main text held by every Component subtype (Pulseprogram, Wave, Cpd,
            // Script). Component is abstract, so the property is only ever used through one of
            // those four.
            get
            {
                return _Content;
            }
            set
            {
                this.ReportPropertyChanging("Content");
                // Content is non-nullable, so null throws a ConstraintException. Store an empty
                // string to mean no content.
                _Content = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Content");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private string _Content;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "NamedComponentComponent", "NamedComponent")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMember]
        public EntityCollection<NamedComponent> NamedComponents
        {
            // Reads the NamedComponent end of CyvoTradb.NamedComponentComponent, the Component
            // side of the link to NamedComponent entities. It is separate from the Setup side used
            // by Setup.NamedComponents.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NamedComponent>("CyvoTradb.NamedComponentComponent", "NamedComponent");
            }
            set
            {
                // Only a non-null collection is installed; a null assignment leaves the existing
                // collection as it is.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NamedComponent>("CyvoTradb.NamedComponentComponent", "NamedComponent", value);
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Pulseprogram")]
    public class Pulseprogram : Component
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Pulseprogram object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        /// <param name="content">Initial value of the Content property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Pulseprogram CreatePulseprogram(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script, global::System.String versionInfo, global::System.Int32 versionNumber, global::System.String content)
        {
            // Creates a Pulseprogram with the common NMRObject values plus Content.
            // GetComponentType maps the result to ComponentType.PulseProgram. IsPrivate starts
            // true, and Content must be non-null or its setter throws.
            Pulseprogram pulseprogram = new Pulseprogram();
            pulseprogram.Id = id;
            pulseprogram.Name = name;
            pulseprogram.Datetime = datetime;
            pulseprogram.Info = info;
            pulseprogram.Script = script;
            pulseprogram.VersionInfo = versionInfo;
            pulseprogram.VersionNumber = versionNumber;
            pulseprogram.Content = content;
            return pulseprogram;
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Wave")]
    public class Wave : Component
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Wave object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        /// <param name="content">Initial value of the Content property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Wave CreateWave(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script, global::System.String versionInfo, global::System.Int32 versionNumber, global::System.String content)
        {
            // Same steps as CreatePulseprogram, producing a Wave that GetComponentType maps to
            // ComponentType.WaveShape.
            Wave wave = new Wave();
            wave.Id = id;
            wave.Name = name;
            wave.Datetime = datetime;
            wave.Info = info;
            wave.Script = script;
            wave.VersionInfo = versionInfo;
            wave.VersionNumber = versionNumber;
            wave.Content = content;
            return wave;
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Cpd")]
    public class Cpd : Component
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Cpd object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        /// <param name="content">Initial value of the Content property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Cpd CreateCpd(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script, global::System.String versionInfo, global::System.Int32 versionNumber, global::System.String content)
        {
            // Same steps as CreatePulseprogram, producing a Cpd that GetComponentType maps to
            // ComponentType.CPD.
            Cpd cpd = new Cpd();
            cpd.Id = id;
            cpd.Name = name;
            cpd.Datetime = datetime;
            cpd.Info = info;
            cpd.Script = script;
            cpd.VersionInfo = versionInfo;
            cpd.VersionNumber = versionNumber;
            cpd.Content = content;
            return cpd;
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract (IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Script")]
    public class Script : Component
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Script object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script1">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        /// <param name="content">Initial value of the Content property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Script CreateScript(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script1, global::System.String versionInfo, global::System.Int32 versionNumber, global::System.String content, global::System.String type)
        {
            // Takes the Script property value as script1, because the local variable holding the
            // new object is already named script. Like Setup, Script adds a non-nullable Type.
            // Unlike the other Component factories, it takes nine values, and IsIncludable starts
            // false.
            Script script = new Script();
            script.Id = id;
            script.Name = name;
            script.Datetime = datetime;
            script.Info = info;
            // The left side is the inherited Script string property of the new object, and the
            // right side is the script1 argument, so the object is not assigned to itself.
            script.Script = script1;
            script.VersionInfo = versionInfo;
            script.VersionNumber = versionNumber;
            script.Content = content;
            // Type is set last, so a null type throws only after all the earlier properties have
            // been assigned.
            script.Type = type;
            return script;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public string Type
        {
            get
            {
                return _Type;
            }
            // This Type is a separate property from Setup.Type, since Script and Setup sit on
            // different branches under NMRObject. It follows the same non-nullable rule.
            set
            {
                this.ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Type");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private string _Type;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember]
        public bool IsIncludable
        {
            get
            {
                return _IsIncludable;
            }
            // Uses the usual Changing, SetValidValue, Changed sequence, so a tracked Script is
            // marked modified when this flag changes.
            set
            {
                this.ReportPropertyChanging("IsIncludable");
                _IsIncludable = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsIncludable");
            }
        }
        /// <summary>
        /// Defaults to false, and CreateScript does not set it, so a new Script is not includable
        /// until this is set to true.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private bool _IsIncludable;

        #endregion
    }

    #endregion
    
}
