/*
 * Adds sorting to BindingList by reordering its inner list in place and recording the sort
 * property and direction that the binding framework asks for; a Reset notification then makes
 * bound controls redraw.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Evdevio.Util
{
    /// <summary>
    /// A BindingList that a DataGridView can sort by clicking a column header.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return isSorted; } }
        protected override ListSortDirection SortDirectionCore { get { return sortDirection; } }
        protected override PropertyDescriptor SortPropertyCore { get { return sortProperty; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Items is the inner list that BindingList wraps, which the cast takes to be a
            // List<T>; reordering it directly raises no change event per item.
            List<T> items = (List<T>)this.Items;
            IEnumerable<T> sorted = direction == ListSortDirection.Ascending
                ? items.OrderBy(item => prop.GetValue(item)).ToList()
                : items.OrderByDescending(item => prop.GetValue(item)).ToList();
            List<T> copy = sorted.ToList();
            // The sorted copy is complete before Clear, because the ordering reads from the same
            // list that is being cleared.
            items.Clear();
            items.AddRange(copy);

            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            // One Reset event tells bound controls such as a DataGridView to reload every row in
            // the new order.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            // The rows keep their sorted order; only the recorded sort state is reset.
            sortProperty = null;
        }
    }
}
