using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CyvoTra.Core.Web
{
    #region Entities

    /// <summary>
    /// One author of an NMRObject; Index orders the authors of the same object.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="NumberedAuthor")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class NumberedAuthor : EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// The key of an attached entity cannot be changed. Setting it throws once the context
        /// tracks the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The Changing/Changed pair lets the context record the edit. Assigning _Id
                // directly would go unsaved.
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
        private global::System.Guid _Id;

        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Index
        {
            get
            {
                return _Index;
            }
            set
            {
                ReportPropertyChanging("Index");
                // Nothing here keeps Index unique per object. setIsPrivate only orders authors by
                // it.
                _Index = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Index");
            }
        }
        private global::System.Int32 _Index;

        #endregion
        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the graph out of XML and SOAP serialization. DataMember
        /// together with IsReference=true lets data contract serialization carry it, cycles
        /// included.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "BaseEntryNumberedAuthor", "BaseEntry")]
        public NMRObject NMRObject
        {
            get
            {
                // The relationship and role strings must match the assembly-level
                // "BaseEntryNumberedAuthor" attribute. A mismatch fails only at runtime. The
                // BaseEntry end is One, so the author needs an NMRObject before saving.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NMRObject>("CyvoTradb.BaseEntryNumberedAuthor", "BaseEntry").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NMRObject>("CyvoTradb.BaseEntryNumberedAuthor", "BaseEntry").Value = value;
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "NumberedAuthorUser", "User")]
        public User User
        {
            get
            {
                // The User end of "NumberedAuthorUser" is One, so every author needs a user before
                // saving.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CyvoTradb.NumberedAuthorUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CyvoTradb.NumberedAuthorUser", "User").Value = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Links a Setup to a Component under the Identifier that the setup script uses in
    /// "components.&lt;Identifier&gt;".
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="NamedComponent")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class NamedComponent : EntityObject
    {
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
        private global::System.Guid _Id;

        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Identifier
        {
            get
            {
                return _Identifier;
            }
            set
            {
                ReportPropertyChanging("Identifier");
                // Passing false marks Identifier as non-nullable, so null throws instead of being
                // stored.
                _Identifier = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Identifier");
            }
        }
        private global::System.String _Identifier;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "NamedComponentComponent", "Component")]
        public Component Component
        {
            get
            {
                // The Component end is One, so a NamedComponent without a component cannot be
                // saved.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Component>("CyvoTradb.NamedComponentComponent", "Component").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Component>("CyvoTradb.NamedComponentComponent", "Component").Value = value;
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CyvoTradb", "NamedComponentSetup", "Setup")]
        public Setup Setup
        {
            get
            {
                // The Setup end is One as well. Each NamedComponent belongs to exactly one setup.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Setup>("CyvoTradb.NamedComponentSetup", "Setup").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Setup>("CyvoTradb.NamedComponentSetup", "Setup").Value = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// A spectrometer of a user; its script sets the spectrometer's parameters.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Spectrometer")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Spectrometer : HardObject
    {
    }

    /// <summary>
    /// A sample of a user; its script sets the sample's parameters.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CyvoTradb", Name="Sample")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Sample : HardObject
    {
    }

    #endregion
}
