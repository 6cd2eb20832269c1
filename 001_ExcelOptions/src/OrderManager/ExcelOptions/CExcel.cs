/*
 * Builds a single Excel worksheet through COM interop, formats ranges of it and saves a copy to
 * disk. The constructor saves the thread culture, switches it to en-US and starts Excel.
 * CreateWorkbook, then CreateWorksheet, must run before the cell methods, because each needs the
 * field the previous call set. Range methods take start and end cell addresses, while value and
 * formula methods take 1-based row and column indexes. CloseExcel saves, releases the COM objects,
 * quits Excel and restores the saved culture, which ends this instance's use.
 */
using System;
using Excel;

namespace ExcelOptions
{
   public class CExcel
   {
      private Application mExcelApp;
      private _Workbook mWorkbook;
      private _Worksheet mWorkSheet;
      /// <summary>
      /// Culture in effect before the switch to en-US, put back at the end of CloseExcel.
      /// </summary>
      private System.Globalization.CultureInfo mOldCI;
      
      
      public CExcel()
      {
         // A new instance always starts with mExcelApp null, so this branch runs on every
         // construction.
         if (mExcelApp == null)
         {
            mOldCI = System.Threading.Thread.CurrentThread.CurrentCulture;

            //this changes the current culture to en-us so we write numbers with '.'' in excel and not ',' !!!!!!!
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
 
            mExcelApp = new ApplicationClass();

         
         }
      }
      public void CreateWorkbook()
      {
         // With no application, mWorkbook stays null and CreateWorksheet then does nothing.
         if (mExcelApp != null)
            mWorkbook = mExcelApp.Workbooks.Add(Type.Missing);
      }

      public void CreateWorksheet(string name)
      {
         // Reuses sheet 1 of the new workbook rather than adding a sheet.
         if (mWorkbook != null)
         {
            // get the 1st worksheet of the workbook
            mWorkSheet = (_Worksheet)mWorkbook.Sheets.get_Item(1);
            //set the worksheet name
            mWorkSheet.Name = name;

            //set the zoom property for this worksheet and page settings
            mExcelApp.ActiveWindow.Zoom = 75;
            // Print scaling of 42 percent, separate from the 75 percent screen zoom set just
            // above.
            mWorkSheet.PageSetup.Zoom = 42;
            mWorkSheet.PageSetup.Orientation = XlPageOrientation.xlPortrait;
         }
      }

      public void SetCellValue(int rowIndex, int columnIndex, string sValue)
      {
         // Indexes are 1-based, so (1, 1) writes cell A1.
         if (mWorkSheet != null)
            mWorkSheet.Cells[rowIndex, columnIndex] = sValue;
      }
      public void SetColor(string startPos, string endPos, int color)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.Interior.ColorIndex = color;
      }
      public void SetHidden(string startPos, string endPos, bool hidden)
      {
         Range range;
         // EntireColumn widens the range to whole columns, so "B1" to "C1" hides or shows columns
         // B and C.
         range = mWorkSheet.get_Range(startPos, endPos).EntireColumn;
         range.Hidden = hidden;
     }
      public void SetCellFontSize(string startPos, string endPos,int size,bool bold,bool italic)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.Font.Size = size;
         range.Font.Bold = bold;
         range.Font.Italic = italic;
      }
      public void SetCellHeight(string startPos, string endPos,int size)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.RowHeight = size;
      }
      public void SetCellWidth(string startPos, string endPos, int size)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.ColumnWidth = size;
      }
      public void SetCellWrapText(string startPos, string endPos, bool bValue)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.WrapText = bValue;
      }
      public void SetCellFormula(int rowIndex, int columnIndex, string formula)
      {
         Range range;
         // Both ends are the same cell, so the formula goes into that one cell only.
         range = mWorkSheet.get_Range(mWorkSheet.Cells[rowIndex, columnIndex],
                            mWorkSheet.Cells[rowIndex, columnIndex]);
         range.Formula = formula;
      }
      public void SetCellNumberFormat(string startPos, string endPos, string format)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.HorizontalAlignment = XlHAlign.xlHAlignRight;
         range.VerticalAlignment = XlVAlign.xlVAlignBottom;
         range.NumberFormat = format;
      }
      public void SetCellTextFormat(string startPos, string endPos)
      {
         Range range;
         range = mWorkSheet.get_Range(startPos, endPos);
         range.HorizontalAlignment = XlHAlign.xlHAlignLeft;
         range.VerticalAlignment = XlVAlign.xlVAlignBottom;
      }      
      public void CloseExcel(string fileName)   
      {
         try 
         { 
            // Turns off Excel prompts so the save and the quit below are not interrupted by
            // dialogs.
            mExcelApp.DisplayAlerts = false;
            mWorkbook.SaveCopyAs(fileName);
         }
         finally
         {
            // Failures while releasing or quitting are swallowed, so the culture restore below
            // still runs.
            try 
            { 
               System.Runtime.InteropServices.Marshal.ReleaseComObject(mWorkbook);
               mWorkbook = null;

               System.Runtime.InteropServices.Marshal.ReleaseComObject(mWorkSheet);
               mWorkSheet = null;

               mExcelApp.Quit();
               System.Runtime.InteropServices.Marshal.ReleaseComObject(mExcelApp);

               mExcelApp = null;

               GC.Collect();

            }
            catch(Exception)
            {
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = mOldCI;
         }
      }

   }
}
