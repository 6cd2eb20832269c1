// Stand-in for the Excel COM interop (namespace Excel) that ExcelOptions.CExcel drives.
// Excel itself can't run here: each member CExcel calls hands on to ClosedXML, which writes a real .xlsx file.
using System;
using ClosedXML.Excel;

namespace Excel
{
	public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }
	public enum XlHAlign { xlHAlignLeft = -4131, xlHAlignRight = -4152 }
	public enum XlVAlign { xlVAlignBottom = -4107 }

	public interface Application
	{
		Workbooks Workbooks { get; }
		Window ActiveWindow { get; }
		bool DisplayAlerts { get; set; }
		void Quit();
	}

	public class ApplicationClass : Application
	{
		private Workbooks m_workbooks = new Workbooks();
		private Window m_window;

		public ApplicationClass()
		{
			m_window = new Window(m_workbooks);
		}

		public Workbooks Workbooks { get { return m_workbooks; } }
		public Window ActiveWindow { get { return m_window; } }
		public bool DisplayAlerts { get; set; }
		/// <summary>
		/// Quit does nothing in this stub, while Excel's Application.Quit ends the Excel
		/// application.
		/// </summary>
		public void Quit() { }
	}

	// The active window shows the first sheet of the workbook added last; its zoom is that sheet's view.
	public class Window
	{
		private Workbooks m_workbooks;

		public Window(Workbooks workbooks)
		{
			m_workbooks = workbooks;
		}

		public object Zoom
		{
			get { return m_workbooks.m_active.ActiveView.ZoomScale; }
			set { m_workbooks.m_active.ActiveView.ZoomScale = Convert.ToInt32(value); }
		}
	}

	public class Workbooks
	{
		internal Workbook m_active;

		public Workbook Add(object Template)
		{
			// The Template argument is ignored in this stub; Excel uses it to choose the new
			// workbook's sheets or template file.
			m_active = new Workbook();
			return m_active;
		}
	}

	public class _Workbook
	{
		protected XLWorkbook m_book = new XLWorkbook();
		private Sheets m_sheets;

		public Sheets Sheets
		{
			get { return m_sheets ?? (m_sheets = new Sheets(m_book)); }
		}

		internal IXLSheetView ActiveView
		{
			get { return ((_Worksheet)Sheets.get_Item(1)).m_sheet.SheetView; }
		}

		public void SaveCopyAs(object Filename)
		{
			m_book.SaveAs((string)Filename);
		}
	}

	public class Workbook : _Workbook
	{
	}

	public class Sheets
	{
		private XLWorkbook m_book;

		public Sheets(XLWorkbook book)
		{
			m_book = book;
		}

		public object get_Item(object Index)
		{
			int index = Convert.ToInt32(Index);
			while (m_book.Worksheets.Count < index)
				m_book.Worksheets.Add("Sheet" + (m_book.Worksheets.Count + 1));
			// Asking for a sheet beyond the last one adds sheets up to it in this stub, while
			// Excel fails on an index it does not have.
			return new _Worksheet(m_book.Worksheet(index));
		}
	}

	public class PageSetup
	{
		private IXLPageSetup m_setup;

		public PageSetup(IXLPageSetup setup)
		{
			m_setup = setup;
		}

		public object Zoom
		{
			get { return m_setup.Scale; }
			set { m_setup.Scale = Convert.ToInt32(value); }
		}

		public XlPageOrientation Orientation
		{
			get { return m_setup.PageOrientation == XLPageOrientation.Landscape ? XlPageOrientation.xlLandscape : XlPageOrientation.xlPortrait; }
			set { m_setup.PageOrientation = value == XlPageOrientation.xlLandscape ? XLPageOrientation.Landscape : XLPageOrientation.Portrait; }
		}
	}

	public class _Worksheet
	{
		internal IXLWorksheet m_sheet;

		public _Worksheet(IXLWorksheet sheet)
		{
			m_sheet = sheet;
		}

		public string Name
		{
			get { return m_sheet.Name; }
			set { m_sheet.Name = value; }
		}

		public PageSetup PageSetup
		{
			get { return new PageSetup(m_sheet.PageSetup); }
		}

		public Range Cells
		{
			// Cells is only cell A1 in this stub, so a format set on it reaches A1 alone, where
			// Excel's Cells covers the whole sheet; indexing from it counts as Excel does.
			get { return new Range(m_sheet.Range(1, 1, 1, 1)); }
		}

		public Range get_Range(object Cell1, object Cell2)
		{
			IXLCell first = Cell1 is Range ? ((Range)Cell1).FirstCell : m_sheet.Cell((string)Cell1);
			IXLCell last = Cell2 is Range ? ((Range)Cell2).FirstCell : m_sheet.Cell((string)Cell2);
			return new Range(m_sheet.Range(first, last));
		}
	}

	public class Interior
	{
		private IXLRange m_range;

		public Interior(IXLRange range)
		{
			m_range = range;
		}

		public object ColorIndex
		{
			// Reading ColorIndex gives null in this stub, while Excel returns the range's colour
			// index.
			get { return null; }
			// Excel's ColorIndex n is the file's indexed colour n + 7 (indexes 0 to 7 are the fixed colours before the palette).
			set { m_range.Style.Fill.BackgroundColor = XLColor.FromIndex(Convert.ToInt32(value) + 7); }
		}
	}

	public class Font
	{
		private IXLRange m_range;

		public Font(IXLRange range)
		{
			m_range = range;
		}

		public object Size
		{
			get { return m_range.Style.Font.FontSize; }
			set { m_range.Style.Font.FontSize = Convert.ToDouble(value); }
		}

		public object Bold
		{
			get { return m_range.Style.Font.Bold; }
			set { m_range.Style.Font.Bold = (bool)value; }
		}

		public object Italic
		{
			get { return m_range.Style.Font.Italic; }
			set { m_range.Style.Font.Italic = (bool)value; }
		}
	}

	public class Range
	{
		private IXLRange m_range;

		public Range(IXLRange range)
		{
			m_range = range;
		}

		internal IXLCell FirstCell
		{
			get { return m_range.FirstCell(); }
		}

		// Cells[row, column]: the cell at that place, counted from this range's first cell.
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				IXLCell cell = m_range.FirstCell().CellBelow(Convert.ToInt32(RowIndex) - 1).CellRight(Convert.ToInt32(ColumnIndex) - 1);
				return new Range(cell.AsRange());
			}
			set
			{
				IXLCell cell = ((Range)this[RowIndex, ColumnIndex]).FirstCell;
				double number;
				if (value is string && double.TryParse((string)value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out number))
					cell.Value = number;
				else
					cell.Value = value == null ? "" : value.ToString();
			}
		}

		public Interior Interior { get { return new Interior(m_range); } }
		public Font Font { get { return new Font(m_range); } }

		public Range EntireColumn
		{
			get
			{
				IXLWorksheet sheet = m_range.Worksheet;
				return new Range(sheet.Range(1, m_range.RangeAddress.FirstAddress.ColumnNumber, XLHelper.MaxRowNumber, m_range.RangeAddress.LastAddress.ColumnNumber));
			}
		}

		public object Hidden
		{
			get { return m_range.Worksheet.Column(m_range.RangeAddress.FirstAddress.ColumnNumber).IsHidden; }
			set
			{
				foreach (IXLColumn column in m_range.Worksheet.Columns(m_range.RangeAddress.FirstAddress.ColumnNumber, m_range.RangeAddress.LastAddress.ColumnNumber))
				{
					if ((bool)value) column.Hide(); else column.Unhide();
				}
			}
		}

		public object RowHeight
		{
			get { return m_range.Worksheet.Row(m_range.RangeAddress.FirstAddress.RowNumber).Height; }
			set
			{
				foreach (IXLRow row in m_range.Worksheet.Rows(m_range.RangeAddress.FirstAddress.RowNumber, m_range.RangeAddress.LastAddress.RowNumber))
					row.Height = Convert.ToDouble(value);
			}
		}

		public object ColumnWidth
		{
			get { return m_range.Worksheet.Column(m_range.RangeAddress.FirstAddress.ColumnNumber).Width; }
			set
			{
				foreach (IXLColumn column in m_range.Worksheet.Columns(m_range.RangeAddress.FirstAddress.ColumnNumber, m_range.RangeAddress.LastAddress.ColumnNumber))
					column.Width = Convert.ToDouble(value);
			}
		}

		public object WrapText
		{
			get { return m_range.Style.Alignment.WrapText; }
			set { m_range.Style.Alignment.WrapText = (bool)value; }
		}

		public object Formula
		{
			get { return m_range.FirstCell().FormulaA1; }
			set { m_range.FirstCell().FormulaA1 = ((string)value).TrimStart('='); }
		}

		public object HorizontalAlignment
		{
			get { return m_range.Style.Alignment.Horizontal; }
			// Any value other than xlHAlignRight gives left alignment in this stub, while Excel
			// applies the given alignment.
			set { m_range.Style.Alignment.Horizontal = (XlHAlign)value == XlHAlign.xlHAlignRight ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.Left; }
		}

		public object VerticalAlignment
		{
			get { return m_range.Style.Alignment.Vertical; }
			// The value is ignored in this stub and the alignment is always bottom, while Excel
			// applies the given value.
			set { m_range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Bottom; }
		}

		public object NumberFormat
		{
			get { return m_range.Style.NumberFormat.Format; }
			set { m_range.Style.NumberFormat.Format = (string)value; }
		}
	}
}
