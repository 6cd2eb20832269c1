/*
 * Tests the find-a-part dialog singleton through its private fields and methods. The tests cover
 * searching by part number or by description, whole or partial; moving found parts into an order;
 * switching the price type; and handing the ordered parts to the main frame's quote. Field is the
 * reflection helper that the other test classes also use. Tests that count order lines call
 * CleanUp first, because the singleton keeps its order between tests.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Views.NetDialogs;
using DRARATEC.Presentation.Views.Windows;

namespace Hobbes.Tests
{
	public unsafe class FindAPartTests
	{
		/// <summary>
		/// Finds only private or protected instance fields declared on the runtime type. A wrong
		/// name gives a null FieldInfo and so a NullReferenceException, and a wrong T gives an
		/// InvalidCastException.
		/// </summary>
		internal static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Sets the text and both search boxes, picks whole (m_All) or partial matching, and clicks
		/// the search button. It returns the part numbers listed, in the order shown.
		/// </summary>
		private static string[] Search(FindAPartW dlg, string text, bool byPartNo, bool byDesc, bool all)
		{
			dlg.Show();
			Field<TextBox>(dlg, "m_SearchForField").Text = text;
			Field<CheckBox>(dlg, "m_ByPartNo").Checked = byPartNo;
			Field<CheckBox>(dlg, "m_ByDesc").Checked = byDesc;
			Field<RadioButton>(dlg, all ? "m_All" : "m_Partial").Checked = true;
			Field<Button[]>(dlg, "m_buttons")[2].PerformClick();
			ListView items = Field<ListView>(dlg, "m_ItemsView");
			string[] found = new string[items.Items.Count];
			for (int i = 0; i < found.Length; i++)
				found[i] = items.Items[i].Text;
			return found;
		}

		[Fact]
		public void OrderedPartsGoToTheQuote()
		{
			FindAPartW dlg = FindAPartW.GetInstance();
			dlg.CleanUp();
			Search(dlg, "MEM", true, false, false);
			ListView items = Field<ListView>(dlg, "m_ItemsView");
			// Row 0 is added twice and row 2 once, giving a quantity of 3. With MEM-8G at 95.00
			// and the third part at 320.00, the cost is 2 × 95.00 + 320.00 = 510.00.
			items.Items[0].Selected = true;
			MethodInfo add = typeof(FindAPartW).GetMethod("AddItemToOrder", BindingFlags.NonPublic | BindingFlags.Instance);
			add.Invoke(dlg, null);
			add.Invoke(dlg, null);
			items.Items[0].Selected = false;
			items.Items[2].Selected = true;
			add.Invoke(dlg, null);
			Assert.Equal("3", Field<Label>(dlg, "m_TotalQty").Text);
			Assert.Equal("$510.00", Field<Label>(dlg, "m_TotalCost").Text);

			// Button 0 is OK, which is what makes IsOk true.
			Field<Button[]>(dlg, "m_buttons")[0].PerformClick();
			Assert.True(dlg.IsOk());
			using (CMainFrame frame = new CMainFrame())
			{
				// The part added twice becomes one quote line with a quantity of 2, so there are
				// two lines. Each line's Tag holds its configuration pointer, which is destroyed
				// so that no configuration is left in the document.
				frame.AddParts(dlg.GetSelectedParts());
				ListView quote = ConfigurationTests.Find<ListView>(frame);
				Assert.Equal(2, quote.Items.Count);
				Assert.Equal("MEM-8G", quote.Items[0].Text);
				Assert.Equal("2", quote.Items[0].SubItems[2].Text);
				Assert.Equal("Total (List price): $510.00", ConfigurationTests.Find<Label>(frame).Text);
				foreach (ListViewItem line in quote.Items)
					Module.DestroyConfiguration(Utility.GetDoc(), (DRARATEC.Domain.Component.IComponent*)(IntPtr)line.Tag);
			}
			// CleanUp clears the OK state and puts both totals back to zero.
			dlg.CleanUp();
			Assert.False(dlg.IsOk());
			Assert.Equal("$0.00", Field<Label>(dlg, "m_TotalCost").Text);
			Assert.Equal("0", Field<Label>(dlg, "m_TotalQty").Text);
		}

		[Fact]
		public void SearchMatchesWholeOrPartOfPartNumberAndPartOfDescription()
		{
			FindAPartW dlg = FindAPartW.GetInstance();
			// A whole match ignores case but must equal the full part number, so "HDD" finds
			// nothing until partial matching is chosen.
			Assert.Equal(new[] { "HDD-1T" }, Search(dlg, "hdd-1t", true, false, true));
			Assert.Empty(Search(dlg, "HDD", true, false, true));
			Assert.Equal(new[] { "HDD-500", "HDD-1T" }, Search(dlg, "HDD", true, false, false));
			Assert.Equal(new[] { "RAID-CTL5", "RAID-CTL1" }, Search(dlg, "controller", false, true, false));
			Assert.Empty(Search(dlg, "no such part", true, true, false));
			// The progress bar stands at 100 once a search has run, even one that found nothing.
			Assert.Equal(100, Field<ProgressBar>(dlg, "m_Searching").Value);
		}

		[Fact]
		public void SearchNeedsTextAndASearchBox()
		{
			FindAPartW dlg = FindAPartW.GetInstance();
			Button search = Field<Button[]>(dlg, "m_buttons")[2];
			CheckBox byPartNo = Field<CheckBox>(dlg, "m_ByPartNo");
			CheckBox byDesc = Field<CheckBox>(dlg, "m_ByDesc");
			byPartNo.Checked = true;
			Field<TextBox>(dlg, "m_SearchForField").Text = "";
			Assert.False(search.Enabled);
			Field<TextBox>(dlg, "m_SearchForField").Text = "CPU";
			Assert.True(search.Enabled);
			byPartNo.Checked = false;
			byDesc.Checked = false;
			// Setting Checked in code does not raise Click, so the click handlers are invoked by
			// reflection to make the dialog re-check its search button.
			typeof(FindAPartW).GetMethod("OnCbPartNo_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, null });
			Assert.False(search.Enabled);
			// Description search is always partial.
			byDesc.Checked = true;
			typeof(FindAPartW).GetMethod("OnCbDescription_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, null });
			Assert.True(search.Enabled);
			// Turning on description search disables whole matching and selects partial.
			Assert.False(Field<RadioButton>(dlg, "m_All").Enabled);
			Assert.True(Field<RadioButton>(dlg, "m_Partial").Checked);
		}

		[Fact]
		public void PriceTypeChangesPricesAndTotal()
		{
			FindAPartW dlg = FindAPartW.GetInstance();
			dlg.CleanUp();
			Search(dlg, "CPU-X3008", true, false, true);
			ListView items = Field<ListView>(dlg, "m_ItemsView");
			items.Items[0].Selected = true;
			typeof(FindAPartW).GetMethod("AddItemToOrder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
			ComboBox prices = Field<ComboBox>(dlg, "m_Prices");
			// Index 1 is the dealer price (663.00) and index 0 the list price (780.00). Both the
			// found list and the order are repriced.
			prices.SelectedIndex = 1;
			Assert.Equal("$663.00", items.Items[0].SubItems[3].Text);
			Assert.Equal("$663.00", Field<Label>(dlg, "m_TotalCost").Text);
			prices.SelectedIndex = 0;
			Assert.Equal("$780.00", Field<ListView>(dlg, "m_OrderView").Items[0].SubItems[3].Text);
			// No order line is selected yet, so this call removes nothing and the total stays at
			// 780.00.
			typeof(FindAPartW).GetMethod("RemoveItemFromOrder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
			Assert.Equal("$780.00", Field<Label>(dlg, "m_TotalCost").Text);
			Field<ListView>(dlg, "m_OrderView").Items[0].Selected = true;
			typeof(FindAPartW).GetMethod("RemoveItemFromOrder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
			Assert.Empty(Field<ListView>(dlg, "m_OrderView").Items);
			Assert.Equal("$0.00", Field<Label>(dlg, "m_TotalCost").Text);
		}
	}
}
