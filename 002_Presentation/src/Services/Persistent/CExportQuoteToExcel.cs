/*
 * Writes a quote document to an Excel workbook through the CExcel helper. ExportQuote asks for a
 * file name and reports any failure in a message box; Export builds one worksheet and saves it.
 * The sheet holds a banner and column headers, then for each configuration a name row followed by
 * one row per component in depth-first order, and a final total formula. m_nRowIndex is the shared
 * write cursor: each step writes at it and moves it down, so the steps must run in this order.
 */
using System.Collections;
using System.Windows.Forms;
using Excel;
using ExcelOptions;

namespace DRARATEC.Services.Persistent
{
	using DRARATEC.Domain.Component;
	using DRARATEC.Infrastructure.Base;
	using DRARATEC.Services.Database;
	using DRARATEC.Presentation.Services.MVCFramework;
	using DRARATEC.Presentation.Services.Widget;


	internal partial class CExportQuoteToExcel
	{
		public static CExportQuoteToExcel m_pInstance = null;
		private unsafe IDocument* m_pDoc;
		private ExcelOptions.CExcel m_pExcel;
		private int m_nRowIndex;
		private static ArrayList m_pList;

		public static CExportQuoteToExcel GetInstance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new CExportQuoteToExcel();
			}
			return m_pInstance;
		}
		public static void Destroy()
		{
			if (m_pInstance != null)
			{
				m_pInstance.Dispose();
				m_pInstance = null;
			}
		}


		private void CreateBody()
		{
			CreateBannerColumns();
			AddGroups();
		}

		// Asks for the file and writes the quote to it; says so when the file could not be written.
		public unsafe void ExportQuote(IDocument* pDoc)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Export quote to Excel";
			dlg.Filter = "Excel workbook (*.xlsx)|*.xlsx";
			dlg.FileName = "Quote.xlsx";
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				Export(pDoc, dlg.FileName);
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("The quote was not written: " + e.Message, dlg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public unsafe void Export(IDocument* pDoc, string fileName)
		{
			m_pDoc = pDoc;
			m_pExcel = new ExcelOptions.CExcel();
			m_pExcel.CreateWorkbook();
			m_pExcel.CreateWorksheet("Quote");
			// Rows are 1-based, and the banner code addresses A1 directly, so this must start at
			// 1.
			m_nRowIndex = 1;
			CreateBody();
			m_pExcel.CloseExcel(fileName);
			m_pExcel = null;
		}

		public unsafe void Dispose()
		{
			m_pExcel = null;
			m_pDoc = null;
		}

		// The banner (title and price type) and the column headers.
		private unsafe void CreateBannerColumns()
		{
			// Stays empty when the document's price type matches no known type; with duplicates,
			// the last match wins.
			string priceType = "";
			foreach (PriceData price in Module.GetDatabase()->GetObject().m_priceTypes)
				if (price.Type == m_pDoc->GetObject().m_priceType)
					priceType = price.Description;
			m_pExcel.SetCellValue(m_nRowIndex, 1, "Hobbes quote");
			m_pExcel.SetCellFontSize("A1", "A1", 16, true, false);
			m_pExcel.SetCellHeight("A1", "A1", 24);
			m_nRowIndex++;
			m_pExcel.SetCellValue(m_nRowIndex, 1, "Price type: " + priceType);
			// Skipping two rows leaves row 3 blank, so headers land on row 4 and data starts on
			// row 5.
			m_nRowIndex += 2;
			string[] headers = { "Part number", "Description", "Quantity", "Unit price", "Total" };
			int[] widths = { 16, 50, 10, 14, 14 };
			for (int i = 0; i < headers.Length; i++)
			{
				// Column letter comes from the index: i = 2 on row 4 gives "C4".
				string cell = (char)('A' + i) + m_nRowIndex.ToString();
				m_pExcel.SetCellValue(m_nRowIndex, i + 1, headers[i]);
				m_pExcel.SetCellWidth(cell, cell, widths[i]);
			}
			m_pExcel.SetCellFontSize("A" + m_nRowIndex, "E" + m_nRowIndex, 10, true, false);
			m_pExcel.SetColor("A" + m_nRowIndex, "E" + m_nRowIndex, 15);
			m_nRowIndex++;
		}

		// Each configuration as a group of its lines, then the grand total.
		private unsafe void AddGroups()
		{
			int priceType = m_pDoc->GetObject().m_priceType;
			// First data row, which starts the total and the formatting ranges.
			int firstRow = m_nRowIndex;
			foreach (System.IntPtr pConfiguration in m_pDoc->GetObject().m_configurations)
			{
				m_pExcel.SetCellValue(m_nRowIndex, 1, ((IComponent*)pConfiguration)->GetObject().m_sName);
				m_pExcel.SetCellFontSize("A" + m_nRowIndex, "A" + m_nRowIndex, 10, true, true);
				m_nRowIndex++;
				AddLines((IComponent*)pConfiguration, priceType, 1);
			}
			m_pExcel.SetCellValue(m_nRowIndex, 4, "Total");
			// Example: one configuration with one child gives rows 5 (name), 6 and 7, with the
			// total on row 8 as =SUM(E5:E7); name rows have empty E cells. With no configurations
			// the total is =0.
			m_pExcel.SetCellFormula(m_nRowIndex, 5, m_nRowIndex > firstRow ? "=SUM(E" + firstRow + ":E" + (m_nRowIndex - 1) + ")" : "=0");
			m_pExcel.SetCellFontSize("D" + m_nRowIndex, "E" + m_nRowIndex, 10, true, false);
			m_pExcel.SetCellNumberFormat("D" + firstRow, "E" + m_nRowIndex, "$#,##0.00");
			m_pExcel.SetCellTextFormat("A" + firstRow, "B" + m_nRowIndex);
		}

		// A line's quantity counts the quantities of the components it is installed in, as the quote's total does.
		private unsafe void AddLines(IComponent* pComponent, int priceType, int nQuantity)
		{
			ComponentObject component = pComponent->GetObject();
			// With a configuration of quantity 1, a child of quantity 2 shows 2, and that child's
			// own child of quantity 3 shows 6.
			nQuantity *= component.m_nQuantity;
			m_pExcel.SetCellValue(m_nRowIndex, 1, component.GetTemplate().m_sPartNumber);
			m_pExcel.SetCellValue(m_nRowIndex, 2, component.GetTemplate().m_sDescription);
			m_pExcel.SetCellValue(m_nRowIndex, 3, nQuantity.ToString());
			m_pExcel.SetCellValue(m_nRowIndex, 4, component.GetTemplate().GetPrice(priceType).ToString());
			// Line total is a formula, quantity times unit price, so the sheet recomputes it.
			m_pExcel.SetCellFormula(m_nRowIndex, 5, "=C" + m_nRowIndex + "*D" + m_nRowIndex);
			m_nRowIndex++;
			foreach (System.IntPtr pChild in component.m_children)
				AddLines((IComponent*)pChild, priceType, nQuantity);
		}
	}
}
