/*
 * Defines the two entity classes of the DemoModel schema, lists and their items, and registers a
 * one-to-many foreign-key relationship between them. Each scalar setter runs an optional partial
 * hook, reports the change to the Entity Framework change tracker, validates the value with
 * StructuralObject.SetValidValue and reports again. A context that tracks the entity therefore
 * knows what to write on SaveChanges. Navigation properties hold no fields of their own; they go
 * through the entity's RelationshipManager, keyed by the relationship name, so the list side and
 * the item side share one association.
 */
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using DragAndDropSortableList.Data.Model;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("DemoModel", "FK_SortableListItems_SortableList", "SortableList", RelationshipMultiplicity.One, typeof(SortableList), "SortableListItems", RelationshipMultiplicity.Many, typeof(SortableListItem), true)]

namespace DragAndDropSortableList.Data.Model
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.ComponentModel;
    using System.Data.Entity.Core.EntityClient;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="DemoModel", Name="SortableList")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SortableList : EntityObject
    {
        /// <summary>
        /// Factory that sets only the two non-nullable properties; a null description throws
        /// through the Description setter's validation.
        /// </summary>
        public static SortableList CreateSortableList(global::System.Int32 sortableListId, global::System.String description)
        {
            SortableList sortableList = new SortableList();
            sortableList.SortableListId = sortableListId;
            sortableList.Description = description;
            return sortableList;
        }
    
        /// <summary>
        /// Key of the list; SaveList treats 0 as a new list to add rather than update.
        /// </summary>
        private global::System.Int32 _SortableListId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SortableListId
        {
            get
            {
                return _SortableListId;
            }
            set
            {
                // Only a real change is reported, so assigning the same key again raises no
                // notifications; the non-key setters below have no such guard and report even
                // same-value writes.
                if (_SortableListId != value)
                {
                    OnSortableListIdChanging(value);
                    ReportPropertyChanging("SortableListId");
                    _SortableListId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SortableListId");
                    OnSortableListIdChanged();
                }
            }
        }
        /// <summary>
        /// The compiler removes calls to partial methods that have no implementation, so these
        /// hooks cost nothing unless another part of the class supplies them.
        /// </summary>
        partial void OnSortableListIdChanging(global::System.Int32 value);
        partial void OnSortableListIdChanged();
    
        private global::System.String _Description;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // Passing false forbids null, matching the non-nullable column, so a null
                // description throws here rather than at save time.
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        [EdmRelationshipNavigationPropertyAttribute("DemoModel", "FK_SortableListItems_SortableList", "SortableListItems")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<SortableListItem> SortableListItems
        {
            get
            {
                // Returns the related items collection held by the RelationshipManager; for a list
                // still attached to a DemoEntities context, lazy loading can fill it on first
                // access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SortableListItem>("DemoModel.FK_SortableListItems_SortableList", "SortableListItems");
            }
            set
            {
                // A null assignment is ignored and the existing collection stays in place; a
                // non-null one is handed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SortableListItem>("DemoModel.FK_SortableListItems_SortableList", "SortableListItems", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="DemoModel", Name="SortableListItem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SortableListItem : EntityObject
    {
        /// <summary>
        /// Factory for the required properties; Description is left out because it is the only
        /// nullable one. ItemOrder is kept as given here, but
        /// SortableListRepository.SaveSortableListItem overwrites it for items whose id is 0. It
        /// uses the list's highest order plus one, or 1 when the list has no items.
        /// </summary>
        public static SortableListItem CreateSortableListItem(global::System.Int32 sortableListItemId, global::System.Int32 sortableListId, global::System.String headline, global::System.String linkUrl, global::System.Int32 itemOrder)
        {
            SortableListItem sortableListItem = new SortableListItem();
            sortableListItem.SortableListItemId = sortableListItemId;
            sortableListItem.SortableListId = sortableListId;
            sortableListItem.Headline = headline;
            sortableListItem.LinkUrl = linkUrl;
            sortableListItem.ItemOrder = itemOrder;
            return sortableListItem;
        }
    
        /// <summary>
        /// Key of the item; the repository treats 0 as an unsaved item to add rather than update.
        /// </summary>
        private global::System.Int32 _SortableListItemId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SortableListItemId
        {
            get
            {
                return _SortableListItemId;
            }
            set
            {
                if (_SortableListItemId != value)
                {
                    OnSortableListItemIdChanging(value);
                    ReportPropertyChanging("SortableListItemId");
                    _SortableListItemId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SortableListItemId");
                    OnSortableListItemIdChanged();
                }
            }
        }
        partial void OnSortableListItemIdChanging(global::System.Int32 value);
        partial void OnSortableListItemIdChanged();
    
        /// <summary>
        /// Foreign key to the owning list; because the relationship is registered as a foreign-key
        /// association, this value and the SortableList reference describe the same link.
        /// </summary>
        private global::System.Int32 _SortableListId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SortableListId
        {
            get
            {
                return _SortableListId;
            }
            set
            {
                OnSortableListIdChanging(value);
                ReportPropertyChanging("SortableListId");
                _SortableListId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SortableListId");
                OnSortableListIdChanged();
            }
        }
        partial void OnSortableListIdChanging(global::System.Int32 value);
        partial void OnSortableListIdChanged();
    
        private global::System.String _Headline;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Headline
        {
            get
            {
                return _Headline;
            }
            set
            {
                OnHeadlineChanging(value);
                ReportPropertyChanging("Headline");
                // Headline and LinkUrl are both non-nullable, so a null passed through the page
                // method's arguments throws here.
                _Headline = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Headline");
                OnHeadlineChanged();
            }
        }
        partial void OnHeadlineChanging(global::System.String value);
        partial void OnHeadlineChanged();
    
        private global::System.String _Description;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // True allows null, matching IsNullable=true on this column, so an item may be
                // saved without a description.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        private global::System.String _LinkUrl;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LinkUrl
        {
            get
            {
                return _LinkUrl;
            }
            set
            {
                OnLinkUrlChanging(value);
                ReportPropertyChanging("LinkUrl");
                _LinkUrl = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LinkUrl");
                OnLinkUrlChanged();
            }
        }
        partial void OnLinkUrlChanging(global::System.String value);
        partial void OnLinkUrlChanged();
    
        /// <summary>
        /// Position of the item within its list; GetSortableListItems sorts by it, and
        /// MoveSortableListItem shifts neighbours by one when an item moves.
        /// </summary>
        private global::System.Int32 _ItemOrder;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ItemOrder
        {
            get
            {
                return _ItemOrder;
            }
            set
            {
                OnItemOrderChanging(value);
                ReportPropertyChanging("ItemOrder");
                _ItemOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ItemOrder");
                OnItemOrderChanged();
            }
        }
        partial void OnItemOrderChanging(global::System.Int32 value);
        partial void OnItemOrderChanged();
    
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("DemoModel", "FK_SortableListItems_SortableList", "SortableList")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        public SortableList SortableList
        {
            get
            {
                // Reads through the same EntityReference that SortableListReference exposes.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SortableList>("DemoModel.FK_SortableListItems_SortableList", "SortableList").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SortableList>("DemoModel.FK_SortableListItems_SortableList", "SortableList").Value = value;
            }
        }
        /// <summary>
        /// Exposes the reference object itself, hidden from designers by Browsable(false), so
        /// callers can load it or inspect its state; a null assignment is ignored, as with the
        /// items collection.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SortableList> SortableListReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SortableList>("DemoModel.FK_SortableListItems_SortableList", "SortableList");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SortableList>("DemoModel.FK_SortableListItems_SortableList", "SortableList", value);
                }
            }
        }
    }

}
