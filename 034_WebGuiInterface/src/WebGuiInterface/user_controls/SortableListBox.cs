/*
 * Sorts the list's items in place, in ascending order, by a recursive quicksort whose pivot is the
 * leftmost item of each range; the partition step casts items to IComparable, so every item must
 * implement it.
 */
using System;
using Gizmox.WebGUI.Forms;
namespace WebGuiInterface.user_controls
{
	public class SortableListBox: ListBox
	{
		public void SortList()
		{
			Sort();
		}
		protected override void Sort()
		{
			// On an empty list right is -1, so nothing runs.
			QuickSort(0, Items.Count - 1);
		}
		private void QuickSort(int left, int right)
		{
			if (right > left)
			{
				int pivot = left;
				int q = QuickSortPartition(left, right, pivot);
				QuickSort(left, q-1);
				QuickSort(q+1, right);
			}
		}
		private int QuickSortPartition(int left, int right, int pivot)
		{
			IComparable pivotValue = (IComparable)Items[pivot];
			Swap(pivot, right);
			int storeIndex = left;
			for (int i = left; i < right; i++)
			{
				// Items equal to the pivot also go to the left side.
				if (pivotValue.CompareTo(Items[i]) >= 0)
				{
					Swap(i, storeIndex);
					storeIndex++;
				}
			}
			Swap(storeIndex, right);
			return storeIndex;
		}
		private void Swap(int left, int right)
		{
			object temp = Items[left];
			Items[left] = Items[right];
			Items[right] = temp;
		}
	}
}
