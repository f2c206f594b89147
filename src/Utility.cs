/*
 * Static helpers that find DAO items by name, turn a DAO field type code into a display name and
 * make a name usable as a file or sheet name.
 */
using System;

namespace AccessDocumenterDotNet
{
	public class Utility
	{
		//コレクションから名称指定でテーブル情報を返す。
		//ヒットしなかったらnullを返す。
		public static object GetItemFromEnumrator(DAO._Collection collection, string name)
		{
			object	resObj = null;
			foreach ( DAO.TableDef obj in collection ) {
				if ( string.Compare(obj.Name, name) == 0 ) {
					resObj = obj;
				}
			}
			return resObj;
		}

		//プロパティコレクションの指定名称に一致するプロパティを返す
		public static DAO.Property GetItem(DAO.Properties props, string name)
		{
			DAO.Property res = null;
			foreach ( DAO.Property prop in props ) {
				if ( prop.Name.CompareTo(name) == 0 ) {
					res = prop; break;
				}
			}
			return res;
		}
		//テーブルデフィニションコレクションからテーブル名称指定でテーブル情報を返す。
		//ヒットしなかったらnullを返す。
		public static DAO.TableDef GetTableDefByName(DAO.TableDefs tbls, string name)
		{
			DAO.TableDef resObj = null;
			foreach ( DAO.TableDef obj in tbls ) {
				if ( obj.Name.CompareTo(name) == 0 ) {
					resObj = obj; break;
				}
			}
			return resObj;
		}
		//フィールドの型名を返す
		public static string GetFieldTypeName(long typeno)
		{
			string res = "(Unknown)";
			switch ( typeno ) {
				case (long)DAO.DataTypeEnum.dbBoolean: res			= "Boolean";	break;
				case (long)DAO.DataTypeEnum.dbByte: res				= "Byte"; 		break;
				case (long)DAO.DataTypeEnum.dbInteger: res			= "Integer"; 	break;
				case (long)DAO.DataTypeEnum.dbLong: res				= "Long";	 	break;
				case (long)DAO.DataTypeEnum.dbCurrency: res			= "Currency"; 	break;
				case (long)DAO.DataTypeEnum.dbSingle: res			= "Single"; 	break;
				case (long)DAO.DataTypeEnum.dbDouble: res			= "Double"; 	break;
				case (long)DAO.DataTypeEnum.dbDate: res				= "Date"; 		break;
				case (long)DAO.DataTypeEnum.dbBinary: res			= "Binary"; 	break;
				case (long)DAO.DataTypeEnum.dbText: res				= "Text"; 		break;
				case (long)DAO.DataTypeEnum.dbLongBinary: res		= "LongBinary";	break;
				case (long)DAO.DataTypeEnum.dbMemo: res				= "Memo"; 		break;
				case (long)DAO.DataTypeEnum.dbGUID: res				= "GUID"; 		break;
				case (long)DAO.DataTypeEnum.dbBigInt: res			= "BigInt";	 	break;
				case (long)DAO.DataTypeEnum.dbVarBinary: res		= "VarBinary"; 	break;
				case (long)DAO.DataTypeEnum.dbChar: res				= "Char"; 		break;
				case (long)DAO.DataTypeEnum.dbNumeric: res			= "Numeric"; 	break;
				case (long)DAO.DataTypeEnum.dbDecimal: res			= "Decimal"; 	break;
				case (long)DAO.DataTypeEnum.dbFloat: res			= "Float"; 		break;
				case (long)DAO.DataTypeEnum.dbTime: res				= "Time"; 		break;
				case (long)DAO.DataTypeEnum.dbTimeStamp: res		= "TimeStamp";	break;
			}
			return res;
		}
		//ファイル名・シート名に使えない文字を"_"に置き換えた名前を返す
		public static string ReplaceInvalidChars(string name)
		{
			foreach ( char c in "\\/:*?\"<>|[]" ) {
				name = name.Replace(c, '_');
			}
			return name;
		}
	}
}
