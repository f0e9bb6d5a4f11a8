using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DragAndDropSortableList.Data.Model;

namespace DragAndDropSortableList.Data.Repository
{
    /// <summary>
    /// Owns one DemoEntities for its lifetime. Entities returned attached are saved only through
    /// this instance's Save methods and must be used before Dispose.
    /// </summary>
    public class SortableListRepository : IDisposable
    {


        /// <summary>
        /// Gets all sortable lists.
        /// </summary>
        /// <param name="detach">Pass true to detach returned entities from the object context.</param>
        public List<SortableList> GetSortableLists(Boolean detach = false)
        {
            /* execute in db */
            var lists = DataContext.SortableLists;
            // The Count query runs separately from the fetch. An empty set yields an empty list,
            // never null.
            if (lists.Count() <= 0)
                return new List<SortableList>();
            
            /* fetch list*/
            var retList = lists.ToList();

            /* detach objects */
            if (detach)
                foreach (var li in retList)
                    DataContext.Detach(li);

            /* return results */
            return retList;
            
        }

        /// <summary>
        /// Gets the sortable list matching the id.
        /// </summary>
        /// <param name="sortableListId">The sortable list id.</param>
        /// <param name="detach">Pass true to detach returned entities from the object context.</param>
        /// <returns></returns>
        public SortableList GetSortableList(int sortableListId, Boolean detach = false)
        {
            /* execute in db */
            var li = DataContext.SortableLists.Where(l => l.SortableListId == sortableListId);
            // Returns null when no list has the id.
            if (li.Count() <= 0)
                return null;

            /* fetch list*/
            SortableList ret = li.First();
            
            /* detach objects */
            if (detach)
                DataContext.Detach(ret);
        
            /* return results */
            return ret;
        }

        /// <summary>
        /// Saves a list.
        /// </summary>
        /// <param name="list">The list.</param>
        public SortableList SaveList(SortableList list)
        {
            /* add new lists */
            if (list.SortableListId == 0)
                DataContext.SortableLists.AddObject(list);

            // Writes the insert or any tracked changes. A list with a nonzero id is only updated
            // if it is attached to this context.
            DataContext.SaveChanges();

            return list; 

        }

        /// <summary>
        /// Gets the sortable list items.
        /// </summary>
        /// <param name="sortableListId">The sortable list id.</param>
        public List<SortableListItem> GetSortableListItems(int sortableListId)
        {
            /* execute in db */
            var items = DataContext.SortableListItems.Where(i => i.SortableListId == sortableListId);
            // Items are always detached, unlike the other getters, and are ordered by ItemOrder
            // ascending.
            if (items.Count() <= 0)
                return new List<SortableListItem>();
            
            /* fetch list*/
            List<SortableListItem> retList = items.OrderBy(i => i.ItemOrder).ToList();

            /* detach objects */
            foreach (var li in retList)
                DataContext.Detach(li);

            /* return results */
            return retList; 
        }

        /// <summary>
        /// Gets the content sortable list item for the specific id.
        /// </summary>
        /// <param name="sortableListItemId">The sortable list item id.</param>
        /// <param name="detach">Pass true to detach returned entities from the object context.</param>
        public SortableListItem GetSortableListItem(int sortableListItemId, Boolean detach = false)
        {
            /* execute in db */
            var item = DataContext.SortableListItems.Where(i => i.SortableListItemId == sortableListItemId);
            if (item.Count() <= 0)
                return null;

            /* fetch item */
            SortableListItem ret = item.First();

            /* detach object */
            if (detach)
                 DataContext.Detach(ret);

            /* return results */
            return ret; 
        }


        /// <summary>
        /// Adds or updates a SortableListItem.
        /// </summary>
        /// <param name="item">The SortableListItem to be saved.
        /// Condition: The item Id (item.Id) has to be updated if the object was retreived from the db before.</param>
        public SortableListItem SaveSortableListItem(SortableListItem item)
        {
            // A zero id marks a new item, which gets the list's highest ItemOrder plus one. For
            // example, orders 1, 2 and 3 give 4, and an empty list gives 1. These queries read the
            // store, so the unsaved item is not counted.
            if (item.SortableListItemId == 0)
            {
                DataContext.SortableListItems.AddObject(item);

                /* only assign positions when there are other items */
                if (DataContext.SortableListItems.Where(i => i.SortableListId == item.SortableListId).Count() > 0)
                    item.ItemOrder = DataContext.SortableListItems.Where(i => i.SortableListId == item.SortableListId).Max(i => i.ItemOrder) + 1;
                else
                    item.ItemOrder = 1; 
            }
          
            DataContext.SaveChanges();

            return item; 

        }

        /// <summary>
        /// Moves a sortable list item from the old position to a new one.
        /// </summary>
        /// <param name="sortableListItemId">The sortable list item id.</param>
        /// <param name="newPosition">The new position.</param>
        public void MoveSortableListItem(int sortableListItemId, int newPosition)
        {
            /* get list item */
            var item = DataContext.SortableListItems.Where(i => i.SortableListItemId == sortableListItemId);
            // An unknown id changes nothing.
            if (item.Count() > 0)
            {
                var li = item.First();
                                               
                /* order is updated in two steps as the unique constraint would prevent this */

                /* step 1: move the items behind the old position one up to close the gap */
                var upperItems = DataContext.SortableListItems.Where(i => i.SortableListId == li.SortableListId &&
                                                                          i.ItemOrder > li.ItemOrder &&
                                                                          i.SortableListItemId != sortableListItemId);
                // Example with orders 1 to 5, moving the item at 2 to 4: step 1 turns 3, 4 and 5
                // into 2, 3 and 4; step 2 turns that 4 back into 5 and sets the moved item to 4.
                foreach(var shiftedItem in upperItems)
                    shiftedItem.ItemOrder -= 1; 

                // Saved before step 2 because its filter runs in the store and must see the
                // shifted orders.
                DataContext.SaveChanges();

                /* step 2: move items below new position one down and move item up */
                var lowerItems = DataContext.SortableListItems.Where(i => i.SortableListId == li.SortableListId &&
                                                                          i.ItemOrder >= newPosition &&
                                                                          i.SortableListItemId != sortableListItemId);

                foreach(var shiftedItem in lowerItems)
                    shiftedItem.ItemOrder += 1;                

                // Used as given, so callers must pass a position from 1 to the item count to keep
                // orders contiguous.
                li.ItemOrder = newPosition;

                DataContext.SaveChanges();
            }
        }

        /// <summary>
        /// The Entity Data Model Data Context
        /// </summary>
        DemoEntities DataContext = new DemoEntities(); 

        /// <summary>
        /// Disposes the data context.
        /// </summary>
        public void Dispose()
        {
            // Entities still attached to the context cannot be saved after this.
            DataContext.Dispose();
        }
       

    }
}
