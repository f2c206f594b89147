/*
 * Builds a fixed array of DocRow objects, one per DAO field in collection order, numbered from 1
 * and exposed through a zero-based indexer and Count. The two-argument constructor also marks rows
 * whose field appears in the table's primary index.
 */
using System;


namespace AccessDocumenterDotNet
{
	/// <summary>
	/// DocRowsクラスは、DocRowクラスのインスタンスを格納するクラスです。
	/// </summary>
	public class DocRows
	{
		private DocRow[]	mDocRow;	//DocRowクラスのインスタンスの配列
		private long		mCount;		//配列数
		public	DocRows(DAO.Fields flds)
		{
			mDocRow = new DocRow[flds.Count];
			mCount = flds.Count;
			long i=0;
			foreach ( DAO.Field fld in flds ) {
				mDocRow[i] = new DocRow(i+1, fld);
				i++;
			}
		}
		public	DocRows(DAO.Fields flds, DAO.Indexes idxs)
		{
			mDocRow = new DocRow[flds.Count];
			mCount = flds.Count;
			long i=0;
			foreach ( DAO.Field fld in flds ) {
				mDocRow[i] = new DocRow(i+1, fld);
				//インデックスリストから主キーを検索し、フィールドリスにあればPKフラグをセット
				mDocRow[i].PKey = IsPKey(fld.Name, idxs);
				i++;
			}
		}
		public DocRow this[int index]{
			get{return mDocRow[index];}
			set{mDocRow[index] = value;}
		}
		public long Count{get{return mCount;}}

		//インデックスリストから主キーを検索し、フィールドリスにあればPKフラグを返す
		private bool IsPKey(string name, DAO.Indexes idxs)
		{
			bool res = false;
			foreach ( DAO.Index idx in idxs ) {		//インデックスレコード
				if ( idx.Primary ) {				//主キーであれば
					DAO.IndexFields fld_buf = (DAO.IndexFields)idx.Fields;
					foreach ( DAO.Field fld in fld_buf ) {		//IndexFieldsレコード
						Console.WriteLine(fld.Name + ": " + name);
						if ( fld.Name.CompareTo(name) == 0 ) {	//フィールド名が一致すれば終了
							Console.WriteLine("-->True");
							res = true; break;					//ループを抜ける
						}
					}
					break;								//ループを抜ける
				}
			}
			return res;
		}
	}
}
