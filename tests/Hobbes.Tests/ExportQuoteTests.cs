/*
 * Exports the document's quote to an xlsx file with CExportQuoteToExcel, then reads the first
 * sheet back with ClosedXML to check its layout. The sheet has two banner rows, a column header on
 * row 4, a title row for each configuration followed by its part lines, and a total row at the
 * end. The first test runs under the de-DE culture and checks that the exporter leaves the thread
 * culture as it found it, including when the write fails. The empty-quote test depends on no
 * configuration being left in the shared document, which the first test ensures in its finally
 * block.
 */
using System;
using System.IO;
using ClosedXML.Excel;
using Xunit;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Services.Database;
using DRARATEC.Services.Persistent;

namespace Hobbes.Tests
{
	public unsafe class ExportQuoteTests
	{
		/// <summary>
		/// Writes to the temp folder and opens worksheet 1 of the file written.
		/// </summary>
		private static IXLWorksheet Export(string fileName)
		{
			string path = Path.Combine(Path.GetTempPath(), fileName);
			CExportQuoteToExcel.GetInstance().Export(Utility.GetDoc(), path);
			return new XLWorkbook(path).Worksheet(1);
		}

		[Fact]
		public void QuoteWithTwoConfigurationsIsWrittenWithLinesAndTotalsInTheCultureItHad()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			// The blade is built with its standard options, then its quantity is set to 2; the
			// memory line is created with a quantity of 3.
			IComponent* pFirst = ComponentBuilder.GetInstance()->Build((CTXmlBase*)CatalogTests.FindByPartNumber("HB-10"), true, 1, 0);
			IComponent* pSecond = ComponentObject.Create(CatalogTests.FindByPartNumber("MEM-16G"), 3);
			pFirst->GetObject().m_nQuantity = 2;
			doc.AddConfiguration(pFirst);
			doc.AddConfiguration(pSecond);
			// Price type 2 is shown as "Dealer price" in row 2; the finally block sets it back to
			// 1, which is the list price.
			doc.m_priceType = 2;
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// de-DE uses a decimal comma instead of a point, so the number asserts below show the
			// values survive a culture change.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				IXLWorksheet sheet = Export("hobbes-quote.xlsx");
				Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
				Assert.Equal("Quote", sheet.Name);
				Assert.Equal("Hobbes quote", sheet.Cell(1, 1).GetString());
				Assert.Equal("Price type: Dealer price", sheet.Cell(2, 1).GetString());
				Assert.Equal("Unit price", sheet.Cell(4, 4).GetString());
				// First group: two blade servers, each with its three standard options.
				Assert.Equal("Halden HB-10 blade server", sheet.Cell(5, 1).GetString());
				Assert.Equal("HB-10", sheet.Cell(6, 1).GetString());
				// Row 6 gives the blade's unit price, and row 7 is its first option with a
				// quantity of 2, one for each of the two blades.
				Assert.Equal(1691.50, sheet.Cell(6, 4).GetDouble());
				Assert.Equal(2.0, sheet.Cell(7, 3).GetDouble());
				Assert.Equal("CPU-B2006", sheet.Cell(7, 1).GetString());
				// Second group: one line of three memory modules.
				Assert.Equal("16 GB ECC memory module", sheet.Cell(10, 1).GetString());
				Assert.Equal(3.0, sheet.Cell(11, 3).GetDouble());
				// Row 11 is the memory line: 3 × 144.50 = 433.50 in column 5.
				Assert.Equal(433.50, sheet.Cell(11, 5).GetDouble(), 2);
				Assert.Equal("Total", sheet.Cell(12, 4).GetString());
				// The total must equal the document's own dealer total to two places, and it is
				// formatted in dollars whatever the culture.
				Assert.Equal(doc.GetTotal(2), sheet.Cell(12, 5).GetDouble(), 2);
				Assert.Equal("$#,##0.00", sheet.Cell(12, 5).Style.NumberFormat.Format);

				// A file that can't be written is a failure the caller sees, and the culture is given back.
				Assert.ThrowsAny<Exception>(() => CExportQuoteToExcel.GetInstance().Export(Utility.GetDoc(), Path.Combine(Path.GetTempPath(), "hobbes-quote.xlsx", "quote.xlsx")));
				Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
			}
			finally
			{
				// Gives back the culture and price type, and removes both configurations, even
				// when an assert fails.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
				doc.m_priceType = 1;
				Module.DestroyConfiguration(Utility.GetDoc(), pFirst);
				Module.DestroyConfiguration(Utility.GetDoc(), pSecond);
			}
		}

		[Fact]
		public void EmptyQuoteHasBannerAndZeroTotal()
		{
			// With no configurations, the total row follows the header directly on row 5, with a
			// value of 0.
			IXLWorksheet sheet = Export("hobbes-empty.xlsx");
			Assert.Equal("Price type: List price", sheet.Cell(2, 1).GetString());
			Assert.Equal("Total", sheet.Cell(5, 4).GetString());
			Assert.Equal(0.0, sheet.Cell(5, 5).GetDouble());
		}
	}
}
