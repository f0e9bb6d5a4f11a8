/*
 * Entity Framework ObjectContext for the DemoEntities container, giving typed access to the
 * SortableLists and SortableListItems entity sets and methods to add new entities to them. Every
 * constructor turns lazy loading on, so navigation properties can load on first access.
 */
namespace DragAndDropSortableList.Data.Model
{
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    
    public partial class DemoEntities : ObjectContext
    {
        /// <summary>
        /// Reads its connection from the configuration entry named DemoEntities.
        /// </summary>
        public DemoEntities()
            : base("name=DemoEntities", "DemoEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        public DemoEntities(string connectionString)
            : base(connectionString, "DemoEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        public DemoEntities(EntityConnection connection)
            : base(connection, "DemoEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        private ObjectSet<SortableList> _SortableLists;
        private ObjectSet<SortableListItem> _SortableListItems;
    
        public ObjectSet<SortableList> SortableLists
        {
            get
            {
                // Each set is created on first access and then reused for the life of this context
                // instance.
                if ((_SortableLists == null))
                {
                    _SortableLists = base.CreateObjectSet<SortableList>("SortableLists");
                }
                return _SortableLists;
            }
        }
        public ObjectSet<SortableListItem> SortableListItems
        {
            get
            {
                if ((_SortableListItems == null))
                {
                    _SortableListItems = base.CreateObjectSet<SortableListItem>("SortableListItems");
                }
                return _SortableListItems;
            }
        }
        /// <summary>
        /// Adding marks the entity as Added; it reaches the database only on the next SaveChanges.
        /// </summary>
        public void AddToSortableLists(SortableList sortableList)
        {
            base.AddObject("SortableLists", sortableList);
        }
    
        public void AddToSortableListItems(SortableListItem sortableListItem)
        {
            base.AddObject("SortableListItems", sortableListItem);
        }
    }

}
