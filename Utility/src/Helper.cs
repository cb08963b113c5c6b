/*
 * Replaces the contents of one list with the items of another, in the source's order.
 */
using System.Collections;
using System.Windows.Forms;

namespace Utility
{
	public class Helper
	{
        public static void ResetItemList(IList itemList, IList sourceList)
        {
            itemList.Clear();
            foreach(object obj in sourceList)
            {
                itemList.Add(obj);
            }
        }

	}
}
