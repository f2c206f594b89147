/*
 * Builds one Excel definition sheet per Access table from a DAO TableDef. DocPage's constructor
 * gathers the table's header values into a DocHeader and its field rows into a DocRows. WritePage
 * then opens a new workbook from a template, fills the header cells and one row per field, renames
 * the active sheet, saves it as an .xls named after the table and closes the workbook. Every cell
 * write targets the workbook's active sheet, so the template's active sheet is the one filled.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AccessDocumenterDotNet
{
	/// <summary>
	/// DocHeaderクラスは、ドキュメント・ヘッダの1ページ分を生成します。
	/// </summary>
	public class DocHeader
	{
		private long mSeqNo;		//ページ番号(現在は1固定)
		private string mName;		//テーブル名
		private string mSourceName;	//ソース名
		private string mSourceType;	//ソース種別
		private string mDateCreated;//作成日
		private string mDescription;//説明
		/// <summary>
		/// Values are copied once at construction. When the table has no Description property,
		/// Utility.GetItem returns null and reading Value throws NullReferenceException; that is
		/// logged to stderr and mDescription stays null.
		/// </summary>
		public DocHeader(long seq, DAO.TableDef tbl)
		{
			mSeqNo			= seq;
			mName 			= tbl.Name;
			mSourceName		= tbl.SourceTableName;
			mSourceType		= tbl.Connect;
			mDateCreated	= tbl.DateCreated.ToString();
			try{
				mDescription = (string)Utility.GetItem(tbl.Properties, "Description").Value;
			}catch(System.NullReferenceException ex){
				Console.Error.WriteLine("Can't find 'Description' property.");
				Console.Error.WriteLine(ex.Message);
				Console.Error.WriteLine(ex.Source);
				Console.Error.WriteLine(ex.StackTrace);
			}
		}
		public long SeqNo{			get{return mSeqNo;}		}
		public string Name{			get{return mName;}		}
		public string SourceName{	get{return mSourceName;}}
		public string SourceType{	get{return mSourceType;}}
		public string Description{	get{return mDescription;}}
		public string DateCreated{	get{return mDateCreated;}}
	}

	/// <summary>
	/// DocPageクラスは、ドキュメント・ページを作成します。
	/// </summary>
	public class DocPage
	{
		private string mName; //テーブル名(シート名)
		private	DocHeader	mDocHeader;	//ページヘッダ
		private DocRows		mDocRows;	//行情報(Field)
		public DocPage(DAO.TableDef tbl)
		{
			mName		= tbl.Name;
			mDocHeader	= new DocHeader(1, tbl);
			mDocRows	= new DocRows(tbl.Fields, tbl.Indexes );		//フィールドリスト
		}
		public string Name{			get{return mName;}		}

		/// <summary>ドキュメントファイルを作成する。</summary>
		public void WritePage(string path, string template)
		{
			// Passing null makes WriteExcel start its own Excel instance for this one page and
			// quit it afterwards.
			WriteExcel(null, path + "\\" + Utility.ReplaceInvalidChars(mName) + ".xls", template);
		}
		public void WritePage(Excel.ApplicationClass excel, string path, string template)
		{
			Console.WriteLine("excel.Name = " + excel.Name);
			Console.WriteLine("path = " + path);
			Console.WriteLine("template = " + template);
			// Characters that cannot appear in a file name, such as "/", are replaced with "_"; e.g.
			// table "A/B" saves as "A_B.xls".
			WriteExcel(excel, path + "\\" + Utility.ReplaceInvalidChars(mName) + ".xls", template);
		}
		private void WriteExcel(Excel.ApplicationClass excelApp, string file_path, string template_path)
		{
			// Set only when this method starts Excel itself, so an instance passed in by the
			// caller stays open for further pages.
			bool quit = false;	//ここで起動したExcelは最後に終了する
			if ( excelApp == null ) {
				excelApp = new Excel.ApplicationClass();
				quit = true;
			}
		
			Excel.Workbooks	excelWorkBooks	= excelApp.Workbooks;
			Excel.Workbook	book			= excelWorkBooks.Add( template_path );
			
			// The finally block closes the workbook without saving changes even if filling or
			// SaveAs throws, so no half-filled workbook stays open in Excel.
			try{
				//Header出力
				WriteExcelHeader(book);

				//行情報出力
				for ( int i = 1 ; i <= mDocRows.Count ; i++ ) {
					WriteExcelRow(book,i);
				}

				//WorkSheet名、ブック保存、シートを閉じる
				Excel.Worksheet workSheet = (Excel.Worksheet)book.ActiveSheet;
				// The sheet name is cut to its first 20 characters; a 25-character table name keeps
				// only characters 0 through 19. Characters not allowed in a sheet name become "_".
				if ( mName.Length > 20 ) {
					workSheet.Name = Utility.ReplaceInvalidChars(mName.Substring(0,20));
				}else{
					workSheet.Name = Utility.ReplaceInvalidChars(mName);
				}

				//該当シートのセルA1へ
				workSheet.get_Range("A1",Type.Missing).Select();

				//別名で保存
				book.SaveAs(file_path, 
					Excel.XlFileFormat.xlWorkbookNormal,
					Type.Missing, Type.Missing, Type.Missing, 
					Type.Missing, Excel.XlSaveAsAccessMode.xlExclusive,
					Excel.XlSaveConflictResolution.xlUserResolution,
					false, Type.Missing, Type.Missing);
			}finally{
				//シートを閉じる
				book.Close( false, Type.Missing, false );
				// Quitting is skipped for a caller-supplied instance, since the caller still owns
				// it.
				if ( quit ) {
					excelApp.Quit();
				}
			}
		}
		private void WriteExcelHeader(Excel.Workbook  wBook)
		{
			Excel.Worksheet workSheet = (Excel.Worksheet)wBook.ActiveSheet;

			//ページ番号		← mDocHeader.SeqNo
			Excel.Range range = (Excel.Range)workSheet.Cells[3,1];
			range.Value = mDocHeader.SeqNo.ToString(); 

			//テーブル名		← mDocHeader.Name
			range = (Excel.Range)workSheet.Cells[3,6];
			range.Value = mDocHeader.Name;

			//ソース			← mDocHeader.SourceName
			range = (Excel.Range)workSheet.Cells[3,17];
			range.Value = mDocHeader.SourceName;

			//ソース種別		← mDocHeader.SourceType
			range = (Excel.Range)workSheet.Cells[4,6];
			range.Value = mDocHeader.SourceType;

			//作成日			← システム日
			range = (Excel.Range)workSheet.Cells[3,25];
			// Writes the current system date at write time, in the current culture's short date
			// format ("d").
			range.Value = System.DateTime.Now.ToString("d");

			//説明			← mDocHeader.Description
			range = (Excel.Range)workSheet.Cells[6,6];
			range.Value = mDocHeader.Description;
		}
		/// <summary>
		/// Field i (1-based) goes to sheet row i+11, so the first field lands on row 12 and field 3
		/// on row 14. mDocRows is zero-based, hence the i-1 index.
		/// </summary>
		private void WriteExcelRow(Excel.Workbook  wBook, int i)
		{
			Excel.Worksheet workSheet = (Excel.Worksheet)wBook.ActiveSheet;

			// Row 12 serves as the template's formatted row. For each later field, the formats of
			// B12 through AF12 are pasted onto the target row through the clipboard before its
			// values are written.
			if ( i > 1 ) {
				Excel.Range copyRange  = workSheet.Cells.get_Range("B12","AF12");
				copyRange.Copy(Type.Missing);
				Excel.Range pasteRange = (Excel.Range)workSheet.Cells[i+11,2];
				pasteRange.PasteSpecial(Excel.XlPasteType.xlPasteFormats,
									Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone,
									false, false);
			}


			//NO(SeqNo)
			Excel.Range range = (Excel.Range)workSheet.Cells[i+11,2];
			range.Value = i.ToString();

			//PKey
			range = (Excel.Range)workSheet.Cells[i+11,3];
			// A non-key field leaves this cell as the template has it.
			if ( mDocRows[i-1].PKey ) {
				range.Value = "*";
			}

			//項目名
			range = (Excel.Range)workSheet.Cells[i+11,4];
			range.Value = mDocRows[i-1].Name;

			//データ型
			range = (Excel.Range)workSheet.Cells[i+11,9];
			range.Value = mDocRows[i-1].Type;

			//サイズ
			range = (Excel.Range)workSheet.Cells[i+11,12];
			range.Value = mDocRows[i-1].Size.ToString();

			//項目の説明
			range = (Excel.Range)workSheet.Cells[i+11,14];
			range.Value = mDocRows[i-1].Description;
		}
	}
}
