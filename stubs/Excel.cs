// Excelオートメーションのスタンドインです。
// src/が呼ぶメンバーだけを持ち、.xlsの読み書きはNPOI(HSSF)に任せます。
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Excel
{
	public enum XlFileFormat{				xlWorkbookNormal = -4143			}
	public enum XlSaveAsAccessMode{			xlExclusive = 3						}
	public enum XlSaveConflictResolution{	xlUserResolution = 1				}
	public enum XlPasteType{				xlPasteFormats = -4122				}
	public enum XlPasteSpecialOperation{	xlPasteSpecialOperationNone = -4142	}

	public class ApplicationClass
	{
		private Workbooks mWorkbooks = new Workbooks();	//ブック一覧
		public string		Name{		get{return "Microsoft Excel";}	}
		public Workbooks	Workbooks{	get{return mWorkbooks;}			}
		/// <summary>Excelを終了する。スタンドインには終了するプロセスがない。</summary>
		public void Quit()
		{
		}
	}

	public class Workbooks
	{
		/// <summary>テンプレートから新しいブックを作る。</summary>
		public Workbook Add(string template)
		{
			using ( FileStream stream = File.OpenRead(template) ) {
				return new Workbook(new HSSFWorkbook(stream));
			}
		}
	}

	public class Workbook
	{
		private HSSFWorkbook mBook;	//NPOIのブック
		public Workbook(HSSFWorkbook book)
		{
			mBook = book;
		}
		public Worksheet ActiveSheet{	get{return new Worksheet(mBook.GetSheetAt(mBook.ActiveSheetIndex));}	}
		/// <summary>
		/// This stub writes the workbook to filename and ignores every other argument, including
		/// fileFormat and accessMode, which Excel applies when saving.
		/// </summary>
		public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
			object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode,
			object conflictResolution, object addToMru, object textCodepage, object textVisualLayout)
		{
			// Windowsと同じく"\"をフォルダの区切りとして読む
			using ( FileStream stream = File.Create(((string)filename).Replace('\\', '/')) ) {
				mBook.Write(stream);
			}
		}
		public void Close(object saveChanges, object filename, object routeWorkbook)
		{
			mBook.Close();
		}
	}

	public class Worksheet
	{
		private ISheet mSheet;	//NPOIのシート
		public Worksheet(ISheet sheet)
		{
			mSheet = sheet;
		}
		public string Name{
			get{return mSheet.SheetName;}
			set{mSheet.Workbook.SetSheetName(mSheet.Workbook.GetSheetIndex(mSheet), value);}
		}
		public Range Cells{	get{return new Range(mSheet, 0, 0, 0, 0);}	}
		public Range get_Range(object cell1, object cell2)
		{
			return Cells.get_Range(cell1, cell2);
		}
	}

	public class Range
	{
		private static Range mClipboard;	//Copyした範囲(全ブック共通)
		private ISheet	mSheet;			//NPOIのシート
		private int		mRow;			//先頭行(0始まり)
		private int		mColumn;		//先頭列(0始まり)
		private int		mLastRow;		//最終行
		private int		mLastColumn;	//最終列
		public Range(ISheet sheet, int row, int column, int lastRow, int lastColumn)
		{
			mSheet		= sheet;
			mRow		= row;
			mColumn		= column;
			mLastRow	= lastRow;
			mLastColumn	= lastColumn;
		}
		/// <summary>行・列は1始まり。</summary>
		public Range this[int row, int column]{
			get{return new Range(mSheet, mRow+row-1, mColumn+column-1, mRow+row-1, mColumn+column-1);}
		}
		/// <summary>"B12"などのアドレスで範囲を返す。cell2がなければ1セル。</summary>
		public Range get_Range(object cell1, object cell2)
		{
			CellReference first	= new CellReference((string)cell1);
			CellReference last	= cell2 is string ? new CellReference((string)cell2) : first;
			return new Range(mSheet, first.Row, first.Col, last.Row, last.Col);
		}
		/// <summary>文字列を書く。nullならセルは空白。</summary>
		public object Value{
			// The cast means a non-string value throws here, while Excel accepts numbers, dates
			// and other values.
			set{Cell(mRow, mColumn).SetCellValue((string)value);}
		}
		public void Select()
		{
			mSheet.ActiveCell = new CellAddress(mRow, mColumn);
		}
		public void Copy(object destination)
		{
			// This stub only remembers this range and ignores destination, whereas Excel's Copy
			// puts the range on the clipboard or copies it to destination.
			mClipboard = this;
		}
		/// <summary>Copyした範囲のセル書式を、このセルから同じ形に貼り付ける。</summary>
		public void PasteSpecial(XlPasteType paste, XlPasteSpecialOperation operation, object skipBlanks, object transpose)
		{
			for ( int r = 0 ; r <= mClipboard.mLastRow - mClipboard.mRow ; r++ ) {
				for ( int c = 0 ; c <= mClipboard.mLastColumn - mClipboard.mColumn ; c++ ) {
					Cell(mRow+r, mColumn+c).CellStyle = mClipboard.Cell(mClipboard.mRow+r, mClipboard.mColumn+c).CellStyle;
				}
			}
		}
		private ICell Cell(int row, int column)
		{
			IRow cells = mSheet.GetRow(row) ?? mSheet.CreateRow(row);
			return cells.GetCell(column) ?? cells.CreateCell(column);
		}
	}
}
