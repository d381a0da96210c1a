/*
 * Holds a named, numbered group of table view items whose list can be read, replaced or extended
 * through Items.
 */
using System;
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
	public class BasicTableViewItemGroup
	{
		#region Public Properties

		public int ID { get; set; }
		public String Name { get; set; }

		#region _items
		public List<BasicTableViewItem> Items
		{
			get { return _items; }
			set { _items = value; }
		}
		/// <summary>
		/// Starts empty, so Items is never null unless a caller assigns null.
		/// </summary>
		protected List<BasicTableViewItem> _items = new List<BasicTableViewItem>();
		#endregion

		#endregion
	}
}
