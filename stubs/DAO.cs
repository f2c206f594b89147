// DAO(Accessデータベースエンジン)のスタンドインです。
// データベース記述ファイル(XML)を読み込み、src/が呼ぶメンバーだけを持ちます。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DAO
{
	public enum DataTypeEnum
	{
		dbBoolean = 1, dbByte = 2, dbInteger = 3, dbLong = 4, dbCurrency = 5, dbSingle = 6,
		dbDouble = 7, dbDate = 8, dbBinary = 9, dbText = 10, dbLongBinary = 11, dbMemo = 12,
		dbGUID = 15, dbBigInt = 16, dbVarBinary = 17, dbChar = 18, dbNumeric = 19,
		dbDecimal = 20, dbFloat = 21, dbTime = 22, dbTimeStamp = 23
	}

	public interface _Collection : IEnumerable
	{
	}
	public class TableDefs : List<TableDef>, _Collection
	{
	}
	public class Fields : List<Field>
	{
	}
	public class Indexes : List<Index>
	{
	}
	public class IndexFields : List<Field>
	{
	}

	/// <summary>
	/// 要素の属性ごとに1つのPropertyを持ちます。
	/// </summary>
	public class Properties : List<Property>
	{
		public Properties(XElement elm)
		{
			foreach ( XAttribute attr in elm.Attributes() ) {
				Add(new Property(attr.Name.LocalName, attr.Value));
			}
		}
	}
	public class Property
	{
		private string mName;	//プロパティ名
		private object mValue;	//値
		public Property(string name, object value)
		{
			mName	= name;
			mValue	= value;
		}
		public string Name{		get{return mName;}	}
		public object Value{	get{return mValue;}	}
	}

	public class Field
	{
		private string		mName;			//フィールド名
		private short		mType;			//DataTypeEnum
		private int			mSize;			//サイズ
		private Properties	mProperties;	//プロパティ
		public Field(XElement elm)
		{
			mName		= (string)elm.Attribute("Name");
			// 型はDataTypeEnumの名前か番号
			mType		= (short)(DataTypeEnum)Enum.Parse(typeof(DataTypeEnum), (string)elm.Attribute("Type") ?? "0");
			mSize		= (int?)elm.Attribute("Size") ?? 0;
			mProperties	= new Properties(elm);
		}
		public string		Name{		get{return mName;}		}
		public short		Type{		get{return mType;}		}
		public int			Size{		get{return mSize;}		}
		public Properties	Properties{	get{return mProperties;}}
	}

	public class Index
	{
		private bool		mPrimary;	//主キー
		private IndexFields	mFields;	//インデックスのフィールド
		public Index(XElement elm)
		{
			mPrimary	= (bool?)elm.Attribute("Primary") ?? false;
			mFields		= new IndexFields();
			foreach ( XElement fld in elm.Elements("Field") ) {
				mFields.Add(new Field(fld));
			}
		}
		public bool		Primary{	get{return mPrimary;}	}
		public object	Fields{		get{return mFields;}	}
	}

	public class TableDef
	{
		private string		mName;				//テーブル名
		private string		mSourceTableName;	//ソース名
		private string		mConnect;			//ソース種別(接続文字列)
		private DateTime	mDateCreated;		//作成日
		private Properties	mProperties;		//プロパティ
		private Fields		mFields;			//フィールド
		private Indexes		mIndexes;			//インデックス
		public TableDef(XElement elm)
		{
			mName				= (string)elm.Attribute("Name");
			mSourceTableName	= (string)elm.Attribute("SourceTableName") ?? "";
			mConnect			= (string)elm.Attribute("Connect") ?? "";
			mDateCreated		= (DateTime)elm.Attribute("DateCreated");
			mProperties			= new Properties(elm);
			mFields				= new Fields();
			foreach ( XElement fld in elm.Elements("Field") ) {
				mFields.Add(new Field(fld));
			}
			mIndexes			= new Indexes();
			foreach ( XElement idx in elm.Elements("Index") ) {
				mIndexes.Add(new Index(idx));
			}
		}
		public string		Name{				get{return mName;}				}
		public string		SourceTableName{	get{return mSourceTableName;}	}
		public string		Connect{			get{return mConnect;}			}
		public DateTime		DateCreated{		get{return mDateCreated;}		}
		public Properties	Properties{			get{return mProperties;}		}
		public Fields		Fields{				get{return mFields;}			}
		public Indexes		Indexes{			get{return mIndexes;}			}
	}

	public class Database
	{
		private TableDefs mTableDefs = new TableDefs();	//テーブル定義(ファイル順)
		public Database(XDocument doc)
		{
			foreach ( XElement tbl in doc.Root.Elements("TableDef") ) {
				mTableDefs.Add(new TableDef(tbl));
			}
		}
		public TableDefs TableDefs{	get{return mTableDefs;}	}
		/// <summary>
		/// This stub does nothing here, whereas DAO's Database.Close closes the open database.
		/// </summary>
		public void Close()
		{
		}
	}

	public class DBEngine
	{
		/// <summary>データベース記述ファイルを開く。</summary>
		public Database OpenDatabase(string name)
		{
			// Parses the file as an XML description of the tables, unlike DAO, which opens an
			// Access database file.
			return new Database(XDocument.Load(name));
		}
	}
}
