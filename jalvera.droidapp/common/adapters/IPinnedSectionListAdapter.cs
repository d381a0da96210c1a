/*
 * List adapter contract that also reports which item view types stay pinned.
 */
using Android.Widget;

namespace jalvera.droidapp.common.adapters
{
	public interface IPinnedSectionListAdapter : IListAdapter
	{
		bool IsItemViewTypePinned(int viewType);
	}
}
