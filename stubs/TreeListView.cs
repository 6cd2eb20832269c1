// Stand-in for the third-party TreeListView control that SelectorW and CExportPricesWindow use:
// a ListView whose items hold child items, shown indented under their parent.
using System.Collections;

namespace System.Windows.Forms
{
	public class TreeListViewItemCollection : CollectionBase
	{
		private TreeListView m_treeView;
		private TreeListViewItem m_parent;

		public TreeListViewItemCollection(TreeListView treeView, TreeListViewItem parent)
		{
			m_treeView = treeView;
			m_parent = parent;
		}

		public int Add(TreeListViewItem item)
		{
			item.m_parent = m_parent;
			int index = List.Add(item);
			Refresh();
			return index;
		}

		public TreeListViewItem this[int index]
		{
			get { return (TreeListViewItem)List[index]; }
		}

		protected override void OnClearComplete()
		{
			Refresh();
		}

		private void Refresh()
		{
			TreeListView treeView = m_treeView != null ? m_treeView : (m_parent != null ? m_parent.TreeListView : null);
			if (treeView != null)
				treeView.RefreshItems();
		}
	}

	public class TreeListViewItem : ListViewItem
	{
		internal TreeListViewItem m_parent;
		private TreeListViewItemCollection m_items;
		private string m_sText;

		public TreeListViewItem(string text) : base(text)
		{
			m_sText = text;
			m_items = new TreeListViewItemCollection(null, this);
		}

		// The item's own text; the list shows it indented by its level.
		public new string Text
		{
			get { return m_sText; }
			set { m_sText = value; base.Text = value; }
		}

		public TreeListViewItemCollection Items
		{
			get { return m_items; }
		}

		public TreeListViewItem Parent
		{
			get { return m_parent; }
		}

		internal TreeListView TreeListView
		{
			get { return ListView as TreeListView ?? (m_parent != null ? m_parent.TreeListView : null); }
		}
	}

	public class TreeListView : ListView
	{
		private TreeListViewItemCollection m_items;

		public TreeListView()
		{
			m_items = new TreeListViewItemCollection(this, null);
			View = View.Details;
			FullRowSelect = true;
		}

		/// <summary>
		/// ShowPlusMinus and UseXPHighlightStyle are only stored here and change nothing: every
		/// child is always listed, indented four spaces per level. The control this imitates draws
		/// plus/minus buttons that fold children away.
		/// </summary>
		public bool ShowPlusMinus { get; set; }
		public bool UseXPHighlightStyle { get; set; }

		public new TreeListViewItemCollection Items
		{
			get { return m_items; }
		}

		public TreeListViewItem SelectedItem
		{
			get { return SelectedItems.Count > 0 ? (TreeListViewItem)SelectedItems[0] : null; }
		}

		internal void RefreshItems()
		{
			BeginUpdate();
			base.Items.Clear();
			foreach (TreeListViewItem item in m_items)
				AddShown(item, 0);
			EndUpdate();
		}

		private void AddShown(TreeListViewItem item, int level)
		{
			item.IndentCount = level;
			((ListViewItem)item).Text = new string(' ', level * 4) + item.Text;
			base.Items.Add(item);
			foreach (TreeListViewItem child in item.Items)
				AddShown(child, level + 1);
		}
	}
}
