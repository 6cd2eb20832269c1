/*
 * Writes a CSV price list. A header row holds the fixed columns and one column per given price
 * type. Each template of each group follows on its own row, in group order. Prices are written as
 * plain numbers or in the currency format. Fields holding a comma, quote or line feed are quoted
 * with inner quotes doubled, and lines end in CRLF.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace DRARATEC.Services.Persistent
{
	using DRARATEC.Presentation.Services.MVCFramework;
	using DRARATEC.Services.Database;

	// The price export: each part of the selected groups on one line, with its group, part number,
	// description and one column per price type.
	internal class CExportPricesCsv
	{
		public const uint PRICE_FORMAT_NUMBER = 0;
		public const uint PRICE_FORMAT_CURRENCY = 1;

		public static unsafe void Write(GroupPtrList* groups, ArrayList priceTypes, uint uPriceFormat, string fileName)
		{
			StringBuilder csv = new StringBuilder("Group,Part number,Description");
			foreach (PriceData price in priceTypes)
				csv.Append(",").Append(Quote(price.Description));
			csv.Append("\r\n");
			foreach (System.IntPtr pGroup in groups->GetObject())
			{
				DbGroupObject group = ((CDbGroup*)pGroup)->GetObject();
				foreach (System.IntPtr pTComponent in group.m_components)
				{
					TComponentObject part = ((CTComponent*)pTComponent)->GetObject();
					csv.Append(Quote(group.m_sName)).Append(",").Append(Quote(part.m_sPartNumber)).Append(",").Append(Quote(part.m_sDescription));
					foreach (PriceData price in priceTypes)
					{
						double value = part.GetPrice(price.Type);
						// Any format other than PRICE_FORMAT_CURRENCY gives a plain number, and a
						// missing price is 0.00. For example, 1234.5 becomes 1234.50, or $1,234.50
						// in currency, which Quote wraps in quotes because of its comma.
						csv.Append(",").Append(Quote(uPriceFormat == PRICE_FORMAT_CURRENCY ? TComponentObject.FormatPrice(value) : value.ToString("0.00", CultureInfo.InvariantCulture)));
					}
					csv.Append("\r\n");
				}
			}
			File.WriteAllText(fileName, csv.ToString());
		}

		private static string Quote(string field)
		{
			return field.IndexOfAny(new char[] { ',', '"', '\n' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
		}
	}
}
