/*
 * Orders ListViewGroup objects by their header text, so a list of groups can be sorted ascending
 * or descending.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 列表分组按组标题排序（升序或降序）
    /// </summary>
    public class ListViewGroupSorter : IComparer
    {
        private SortOrder m_Order;

        public ListViewGroupSorter(SortOrder Order)
        {
            m_Order = Order;
        }

        public int Compare(object x, object y)
        {
            int result = string.Compare(((ListViewGroup)x).Header, ((ListViewGroup)y).Header);
            // Any order other than Descending, None included, sorts ascending; negating flips it,
            // so "A" against "B" gives a negative result ascending and a positive one descending.
            return m_Order == SortOrder.Descending ? -result : result;
        }
    }
}
