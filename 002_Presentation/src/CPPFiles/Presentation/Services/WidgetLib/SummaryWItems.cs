/*
 * Fills the summary list. Parts are merged into CompInfo entries, where each entry counts its
 * parts and sums their prices. The entries are then written as rows, followed by a closing Total
 * row.
 */
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;

	public partial class SummaryW
	{
		// One line per part number with its quantity and price, then the total.
		public void SetSummary(PartCollection parts, int priceType)
		{
			m_compInfoList.Clear();
			foreach (IPart part in parts)
			{
				// When GetSavedPart returns an existing entry, the part only raises its Quantity
				// and Total; the price columns keep the values of the part that created the entry.
				CompInfo compInfo = GetSavedPart(part);
				if (compInfo == null)
				{
					compInfo = new CompInfo();
					compInfo.PartNumber = part.get_PartNumber();
					compInfo.Description = part.get_Description();
					compInfo.dPrice = (decimal)part.get_PriceValue(priceType);
					compInfo.sPrice = part.get_PriceStr(priceType);
					m_compInfoList.Add(compInfo);
				}
				compInfo.Quantity++;
				// For example, three parts sharing an entry priced 100 give Quantity 3 and Total
				// 300, while the row still shows the unit price sPrice.
				compInfo.Total += compInfo.dPrice;
			}
			m_listView.Items.Clear();
			decimal total = 0;
			foreach (CompInfo compInfo in m_compInfoList)
			{
				ListViewItem item = new ListViewItem(compInfo.PartNumber);
				item.SubItems.Add(compInfo.Description);
				item.SubItems.Add(compInfo.Quantity.ToString());
				item.SubItems.Add(compInfo.sPrice);
				m_listView.Items.Add(item);
				total += compInfo.Total;
			}
			ListViewItem totalItem = new ListViewItem("");
			totalItem.SubItems.Add("Total");
			totalItem.SubItems.Add("");
			totalItem.SubItems.Add(DRARATEC.Services.Database.TComponentObject.FormatPrice((double)total));
			m_listView.Items.Add(totalItem);
		}
	}
}
