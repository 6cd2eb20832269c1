/*
 * Checks the price export dialog. LoadPrices fills a tree with one node per catalog category, and
 * parts are checked under two categories. The test then inspects the groups built from those
 * checks and the CSV file written for them, with and without a currency sign. Cancelling must
 * empty the tree and reset the currency box, and a later LoadPrices must rebuild it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using DRARATEC.Presentation.Views.NetDialogs;
using DRARATEC.Services.Database;

namespace Hobbes.Tests
{
	public unsafe class ExportPricesTests
	{
		/// <summary>
		/// Searches direct children only and returns null when nothing matches, so a wrong name
		/// surfaces as a NullReferenceException at the caller.
		/// </summary>
		private static TreeListViewItem Find(TreeListViewItem parent, string text)
		{
			foreach (TreeListViewItem item in parent.Items)
				if (item.Text == text)
					return item;
			return null;
		}

		[Fact]
		public void CheckedPartsOfTwoCategoriesAreWrittenWithTheirPrices()
		{
			CExportPricesWindow dlg = CExportPricesWindow.GetInstance();
			dlg.LoadPrices();
			TreeListView list = FindAPartTests.Field<TreeListView>(dlg, "m_CategoryList");
			// Once loaded, the tree shows four columns, and its root holds seven categories.
			Assert.Equal(4, list.Columns.Count);
			TreeListViewItem root = FindAPartTests.Field<TreeListViewItem>(dlg, "m_RootItem");
			Assert.Equal(7, root.Items.Count);
			TreeListViewItem memory = Find(root, "Memory");
			Assert.Equal("$95.00", Find(memory, "MEM-8G").SubItems[2].Text);
			Find(memory, "MEM-8G").Checked = true;
			Find(memory, "MEM-32G").Checked = true;
			Find(Find(root, "Software and services"), "SW-ALT").Checked = true;

			// Only the categories with checked parts become groups, and their order matches the
			// tree: Memory comes first with its two checked parts, then the software group.
			GroupPtrList* groups = dlg.GetSelectedGroups();
			Assert.Equal(2, groups->GetObject().Count);
			Assert.Equal("Memory", ((CDbGroup*)(IntPtr)groups->GetObject()[0])->GetObject().m_sName);
			Assert.Equal(2, ((CDbGroup*)(IntPtr)groups->GetObject()[0])->GetObject().m_components.Count);

			// The file has one header and one line per checked part: group, part number,
			// description, list price and dealer price, with plain two-decimal prices by default.
			string path = Path.Combine(Path.GetTempPath(), "hobbes-prices.csv");
			dlg.ExportPrices(path);
			Assert.Equal(new[] {
				"Group,Part number,Description,List price,Dealer price",
				"Memory,MEM-8G,8 GB ECC memory module,95.00,80.75",
				"Memory,MEM-32G,32 GB ECC memory module,320.00,272.00",
				"Software and services,SW-ALT,Altiris deployment licence,240.00,204.00" }, File.ReadAllLines(path));

			// With the currency box checked, both prices get a "$".
			FindAPartTests.Field<CheckBox>(dlg, "m_CurrencySign").Checked = true;
			dlg.ExportPrices(path);
			Assert.Equal("Memory,MEM-8G,8 GB ECC memory module,$95.00,$80.75", File.ReadAllLines(path)[1]);

			// Closing leaves the window ready for the next use, in its own price format.
			typeof(CExportPricesWindow).GetMethod("OnCancelBtn_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dlg, new object[] { null, null });
			Assert.Empty(list.Items);
			Assert.Equal(2, list.Columns.Count);
			Assert.False(FindAPartTests.Field<CheckBox>(dlg, "m_CurrencySign").Checked);
			dlg.LoadPrices();
			Assert.Equal(4, list.Columns.Count);
			dlg.ExportPrices(path);
			// Nothing is checked after reloading, so only the header line is written.
			Assert.Single(File.ReadAllLines(path));
			CExportPricesWindow.Destroy();
		}
	}
}
