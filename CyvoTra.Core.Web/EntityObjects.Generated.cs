/*
 * Maps the CyvoTradb entity types User, BaseObject and the abstract HardObject (derived from
 * BaseObject) onto objects that Entity Framework's ObjectContext change tracking can manage. Each
 * scalar property keeps its value in a private field and wraps every assignment in
 * ReportPropertyChanging and ReportPropertyChanged, so the tracker sees both the old and the new
 * value. Non-nullable strings are checked by StructuralObject.SetValidValue. Navigation properties
 * have no fields of their own: they ask the entity's RelationshipManager for the collection or
 * reference of a named association and role. Because of that, the two ends of one association stay
 * in step, for example User.HardObjects and HardObject.User over UserHardObject. The static Create
 * methods fill the key and a set of non-nullable properties through the public setters.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CyvoTra.Core.Web
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="User")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class User : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new User object.
        /// </summary>
        /// <param name="username">Initial value of the Username property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        public static User CreateUser(global::System.String username, global::System.DateTime datetime)
        {
            // The new User is detached. It is tracked only after the caller adds it to a context
            // or attaches it.
            User user = new User();
            // Assigning through the property rather than _Username runs SetValidValue. So
            // CreateUser(null, when) throws ConstraintException here, and no User is returned.
            user.Username = username;
            // DateTime is a struct and has no argument check, so any value is accepted, including
            // default(DateTime).
            user.Datetime = datetime;
            return user;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Username
        {
            get
            {
                return _Username;
            }
            // Username is the entity key. Entity Framework rejects changes to key properties of an
            // entity it already tracks, so assign it before Add or Attach.
            set
            {
                // Changing must run before the field write so the tracker can capture the old
                // value. Changed runs after it and marks the property modified. If either call is
                // dropped, the state entry no longer matches the object, and SaveChanges may not
                // send the new value.
                ReportPropertyChanging("Username");
                // The false argument makes the string non-nullable: only null throws
                // ConstraintException, and an empty string is stored as given.
                _Username = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Username");
            }
        }
        /// <summary>
        /// Backing field, read directly by the getter. It is null until the setter or CreateUser
        /// assigns it.
        /// </summary>
        private global::System.String _Username;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Firstname
        {
            get
            {
                return _Firstname;
            }
            set
            {
                ReportPropertyChanging("Firstname");
                // The true argument allows null, so Firstname can be cleared by assigning null.
                // Middlename and Lastname follow the same rule.
                _Firstname = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Firstname");
            }
        }
        private global::System.String _Firstname;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Middlename
        {
            get
            {
                return _Middlename;
            }
            set
            {
                ReportPropertyChanging("Middlename");
                _Middlename = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Middlename");
            }
        }
        private global::System.String _Middlename;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Lastname
        {
            get
            {
                return _Lastname;
            }
            set
            {
                ReportPropertyChanging("Lastname");
                _Lastname = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Lastname");
            }
        }
        private global::System.String _Lastname;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Datetime
        {
            get
            {
                return _Datetime;
            }
            set
            {
                ReportPropertyChanging("Datetime");
                // For a value type, SetValidValue takes no nullable flag and returns the value
                // unchanged. Kind and time zone are stored exactly as supplied.
                _Datetime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Datetime");
            }
        }
        /// <summary>
        /// Holds default(DateTime) until assigned. CreateUser sets it; a plain new User() does not.
        /// </summary>
        private global::System.DateTime _Datetime;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "ExperimentUser", "Experiment")]
        public EntityCollection<Experiment> Experiments
        {
            get
            {
                // The collection belongs to the RelationshipManager and is looked up by the
                // association name plus the target role. No field caches it here, so every read
                // goes through the manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Experiment>("CyvoTradb.ExperimentUser", "Experiment");
            }
            set
            {
                // Null is ignored without error, and the current collection stays in place. A
                // non-null collection is bound to this end of the association, which lets a
                // deserializer supply the collection it rebuilt.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Experiment>("CyvoTradb.ExperimentUser", "Experiment", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "NumberedAuthorUser", "NumberedAuthor")]
        public EntityCollection<NumberedAuthor> Authorships
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NumberedAuthor>("CyvoTradb.NumberedAuthorUser", "NumberedAuthor");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NumberedAuthor>("CyvoTradb.NumberedAuthorUser", "NumberedAuthor", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "UserHardObject", "HardObject")]
        public EntityCollection<HardObject> HardObjects
        {
            get
            {
                // HardObjects and HardObject.User are the two roles of UserHardObject. Adding a
                // HardObject here and setting its User to this user describe the same link, and
                // Entity Framework updates the other side when either changes.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<HardObject>("CyvoTradb.UserHardObject", "HardObject");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<HardObject>("CyvoTradb.UserHardObject", "HardObject", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "UserBaseObject_JunkCounter", "BaseObject")]
        public EntityCollection<BaseObject> JunkVotes
        {
            get
            {
                // JunkVotes and BaseObject.JunkVoters are the two roles of
                // UserBaseObject_JunkCounter. Both sides are collections, so one user can be
                // linked to many objects and one object to many users. Adding an object here also
                // puts this user into that object's JunkVoters.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BaseObject>("CyvoTradb.UserBaseObject_JunkCounter", "BaseObject");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BaseObject>("CyvoTradb.UserBaseObject_JunkCounter", "BaseObject", value);
                }
            }
        }

        /// <summary>
        /// Each read builds a new SubEntityCollection over the same HardObjects collection, so two
        /// reads return different wrapper instances. There is no setter. With no DataMember or Edm
        /// attribute, this property is neither in the data contract nor mapped to the store.
        /// </summary>
        public SubEntityCollection<Spectrometer, HardObject> Spectrometers
        {
            get { return new SubEntityCollection<Spectrometer, HardObject>(this.HardObjects); }
        }

        /// <summary>
        /// Built the same way as Spectrometers, so Samples and Spectrometers wrap one shared
        /// HardObjects collection.
        /// </summary>
        public SubEntityCollection<Sample, HardObject> Samples
        {
            get { return new SubEntityCollection<Sample, HardObject>(this.HardObjects); }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="BaseObject")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [KnownType(typeof(global::CyvoTra.Core.Web.HardObject))]
    [KnownType(typeof(global::CyvoTra.Core.Web.NMRObject))]
    public class BaseObject : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new BaseObject object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="datetime">Initial value of the Datetime property.</param>
        /// <param name="info">Initial value of the Info property.</param>
        /// <param name="script">Initial value of the Script property.</param>
        /// <param name="versionInfo">Initial value of the VersionInfo property.</param>
        /// <param name="versionNumber">Initial value of the VersionNumber property.</param>
        public static BaseObject CreateBaseObject(global::System.Guid id, global::System.String name, global::System.DateTime datetime, global::System.String info, global::System.String script, global::System.String versionInfo, global::System.Int32 versionNumber)
        {
            // The caller supplies every value, including the Guid key; nothing here generates an
            // Id. Example: CreateBaseObject(id, "n", when, "", "", "", 1) yields an object with
            // VersionNumber 1.
            BaseObject baseObject = new BaseObject();
            // The key is set first. Any later string setter can throw ConstraintException on null,
            // and then the partly filled object, held only in this local, is discarded.
            baseObject.Id = id;
            baseObject.Name = name;
            baseObject.Datetime = datetime;
            baseObject.Info = info;
            baseObject.Script = script;
            baseObject.VersionInfo = versionInfo;
            baseObject.VersionNumber = versionNumber;
            return baseObject;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            // Like Username on User, this is the entity key, so assign it before the object is
            // added or attached.
            set
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
        private global::System.Guid _Id;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Datetime
        {
            get
            {
                return _Datetime;
            }
            set
            {
                ReportPropertyChanging("Datetime");
                _Datetime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Datetime");
            }
        }
        private global::System.DateTime _Datetime;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                ReportPropertyChanging("Info");
                // Info, Script and VersionInfo all pass false, and the factory sets each of them.
                // A caller with nothing to store must therefore pass an empty string, not null.
                _Info = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Info");
            }
        }
        private global::System.String _Info;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Script
        {
            get
            {
                return _Script;
            }
            set
            {
                ReportPropertyChanging("Script");
                _Script = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Script");
            }
        }
        private global::System.String _Script;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String VersionInfo
        {
            get
            {
                return _VersionInfo;
            }
            set
            {
                ReportPropertyChanging("VersionInfo");
                _VersionInfo = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VersionInfo");
            }
        }
        private global::System.String _VersionInfo;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 VersionNumber
        {
            get
            {
                return _VersionNumber;
            }
            set
            {
                ReportPropertyChanging("VersionNumber");
                // There is no range check: zero and negative version numbers are stored as given.
                _VersionNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VersionNumber");
            }
        }
        private global::System.Int32 _VersionNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsDraft
        {
            get
            {
                return _IsDraft;
            }
            set
            {
                ReportPropertyChanging("IsDraft");
                // CreateBaseObject has no IsDraft parameter, so objects made there keep the
                // default false until this setter runs.
                _IsDraft = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsDraft");
            }
        }
        private global::System.Boolean _IsDraft;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "BaseObjectBaseObject", "BaseObject1")]
        public EntityCollection<BaseObject> DerivedVersions
        {
            get
            {
                // DerivedVersions and FirstVersion are the two roles of the self-association
                // BaseObjectBaseObject. Role BaseObject1 is the many side returned here, and role
                // BaseObject is the single side. Adding b to a.DerivedVersions makes
                // b.FirstVersion return a, and setting b.FirstVersion to a puts b into
                // a.DerivedVersions.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BaseObject>("CyvoTradb.BaseObjectBaseObject", "BaseObject1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BaseObject>("CyvoTradb.BaseObjectBaseObject", "BaseObject1", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "BaseObjectBaseObject", "BaseObject")]
        public BaseObject FirstVersion
        {
            get
            {
                // Reads Value from the single-role EntityReference. It is null when the reference
                // holds no entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BaseObject>("CyvoTradb.BaseObjectBaseObject", "BaseObject").Value;
            }
            // Assigning null removes the link. Assigning another BaseObject replaces the link and
            // takes this object out of the previous first version's DerivedVersions.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BaseObject>("CyvoTradb.BaseObjectBaseObject", "BaseObject").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<BaseObject> FirstVersionReference
        {
            get
            {
                // Returns the EntityReference that FirstVersion wraps. Callers can use it to call
                // Load or read EntityKey without going through Value. Browsable(false) keeps it
                // out of property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BaseObject>("CyvoTradb.BaseObjectBaseObject", "BaseObject");
            }
            set
            {
                // Null is ignored, as in the collection setters. A non-null reference is bound to
                // the BaseObject role of the association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BaseObject>("CyvoTradb.BaseObjectBaseObject", "BaseObject", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "UserBaseObject_JunkCounter", "User")]
        public EntityCollection<User> JunkVoters
        {
            get
            {
                // The returned collection's Count covers only the related users currently loaded
                // into the context, not every row in the store, unless Load has been called.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("CyvoTradb.UserBaseObject_JunkCounter", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("CyvoTradb.UserBaseObject_JunkCounter", "User", value);
                }
            }
        }
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="HardObject")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [KnownType(typeof(Spectrometer))]
    [KnownType(typeof(Sample))]
    public abstract class HardObject : BaseObject
    {
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ContactPerson
        {
            get
            {
                return _ContactPerson;
            }
            set
            {
                ReportPropertyChanging("ContactPerson");
                _ContactPerson = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContactPerson");
            }
        }
        private global::System.String _ContactPerson;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ContactEmail
        {
            get
            {
                return _ContactEmail;
            }
            set
            {
                ReportPropertyChanging("ContactEmail");
                // Like ContactPerson, this only rejects null. There is no format check, so any
                // non-null string is stored, including an empty one or one that is not an email
                // address.
                _ContactEmail = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContactEmail");
            }
        }
        private global::System.String _ContactEmail;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "ExperimentHardObject", "Experiment")]
        public EntityCollection<Experiment> Experiments
        {
            get
            {
                // This uses ExperimentHardObject, a different association from ExperimentUser
                // behind User.Experiments. Linking an experiment to a user therefore does not link
                // it to that user's hard objects.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Experiment>("CyvoTradb.ExperimentHardObject", "Experiment");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Experiment>("CyvoTradb.ExperimentHardObject", "Experiment", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "UserHardObject", "User")]
        public User User
        {
            get
            {
                // Reads the single User role of UserHardObject, and returns null when no owning
                // user is set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CyvoTradb.UserHardObject", "User").Value;
            }
            // Setting User to u also adds this object to u.HardObjects, so it appears in the
            // collection that u.Spectrometers and u.Samples wrap. Assigning null removes this
            // object from the old user's HardObjects.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CyvoTradb.UserHardObject", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                // Returns the same EntityReference that User reads and writes. Unlike User, this
                // property carries no XmlIgnore or SoapIgnore attribute.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CyvoTradb.UserHardObject", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CyvoTradb.UserHardObject", "User", value);
                }
            }
        }
        #endregion

    }

    #endregion

}
