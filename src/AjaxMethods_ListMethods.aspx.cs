/*
 * Exposes static page methods that client script can call to read, create, edit and reorder lists
 * and their items. Each call opens its own SortableListRepository in a using block, so every
 * request gets a fresh data context that is disposed before the method returns. Reads pass true
 * for detach, so the returned entities are no longer tracked by that context. The save methods
 * load entities that stay attached, so the repository's SaveChanges writes their edits.
 */
using DragAndDropSortableList.Data.Model;
using DragAndDropSortableList.Data.Repository;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class AjaxMethods_ListMethods : System.Web.UI.Page
{
    [WebMethod]
    public static List<SortableList> GetSortableLists(int pageNumber, int pageSize)
    {
        using (SortableListRepository repository = new SortableListRepository())
            return repository.GetSortableLists(true);
    }

    [WebMethod]
    public static SortableList GetSortableList(int sortableListId)
    {
        using (SortableListRepository repository = new SortableListRepository())
            return repository.GetSortableList(sortableListId, true);
    }

    [WebMethod]
    public static List<SortableListItem> GetSortableListItems(int sortableListId)
    {
        using (SortableListRepository repository = new SortableListRepository())
            return repository.GetSortableListItems(sortableListId); 
    }

    [WebMethod]
    public static SortableListItem GetSortableListItem(int sortableListItemId)
    {
        using (SortableListRepository repository = new SortableListRepository())
            return repository.GetSortableListItem(sortableListItemId, true); 
    }

    /// <summary>
    /// The repository does all the reordering, and does nothing when the id matches no item. For
    /// orders 1,2,3,4, moving the item at 2 to 4 first turns 3 and 4 into 2 and 3, then sets the
    /// moved item to 4.
    /// </summary>
    [WebMethod]
    public static void SaveListPosition(int sortableListItemId, int newPosition)
    {
        using (SortableListRepository repository = new SortableListRepository())
            repository.MoveSortableListItem(sortableListItemId, newPosition);
    }

    [WebMethod]
    public static int SaveSortableList(int sortableListId, string listDescription)
    {
        using (SortableListRepository repository = new SortableListRepository())
        {
            SortableList sortableList = new SortableList();
            // A zero or unknown id leaves the fresh list in place, and its SortableListId of 0
            // makes SaveList add it instead of updating it.
            if(sortableListId > 0)
                sortableList = repository.GetSortableList(sortableListId, false) ?? sortableList;
            sortableList.Description = listDescription;

            sortableList = repository.SaveList(sortableList); 
            return sortableList.SortableListId; 
        }
    }

    [WebMethod]
    public static void SaveSortableListItem(int sortableListId, int sortableListItemId, string headline, string description, string linkUrl)
    {
        using (SortableListRepository repository = new SortableListRepository())
        {
            /* get or create a list item */
            SortableListItem item = new SortableListItem();
            // The item save uses the same fallback: a new item is added by the repository and
            // placed after the list's highest ItemOrder.
            if(sortableListItemId > 0)
                item = repository.GetSortableListItem(sortableListItemId, false) ?? item;

            /* fill or update properties */
            item.SortableListId = sortableListId; 
            item.Headline = headline;
            item.Description = description;  
            item.LinkUrl = linkUrl;

            /* save it */
            repository.SaveSortableListItem(item); 
        }
    }

}
