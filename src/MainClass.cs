/*
 * Command-line entry point: opens the database in the first argument and writes one document per
 * table into the folder in the third, from the template in the second. It covers every table, or
 * only the names after the third argument, and returns 1 on short usage or any unknown name.
 */
using System;

namespace AccessDocumenterDotNet
{
	/// <summary>
	/// MainClassクラスは、データベースのテーブルごとにドキュメントを作成します。
	/// </summary>
	public class MainClass
	{
		/// <summary>ADDN database template folder [table ...]</summary>
		public static int Main(string[] args)
		{
			if ( args.Length < 3 ) {
				Console.Error.WriteLine("usage: ADDN <database> <template.xls> <output folder> [table ...]");
				return 1;
			}
			int res = 0;
			DAO.Database db = new DAO.DBEngine().OpenDatabase(args[0]);
			if ( args.Length == 3 ) {
				//全テーブル(Excelは1つ)
				Excel.ApplicationClass excel = new Excel.ApplicationClass();
				foreach ( DAO.TableDef tbl in db.TableDefs ) {
					new DocPage(tbl).WritePage(excel, args[2], args[1]);
				}
				excel.Quit();
			}else{
				//指定テーブル
				for ( int i = 3 ; i < args.Length ; i++ ) {
					DAO.TableDef tbl = Utility.GetTableDefByName(db.TableDefs, args[i]);
					if ( tbl == null ) {
						Console.Error.WriteLine("Table not found: " + args[i]);
						res = 1;
					}else{
						// WritePage takes the output folder before the template, the reverse of
						// their order on the command line.
						new DocPage(tbl).WritePage(args[2], args[1]);
					}
				}
			}
			db.Close();
			return res;
		}
	}
}
