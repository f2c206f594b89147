/*
 * Holds one field's documentation row, copied from a DAO Field at construction: sequence number,
 * name, type name from Utility.GetFieldTypeName, size and Description property. The primary-key
 * flag starts false and is set afterwards through the PKey setter.
 */
using System;


namespace AccessDocumenterDotNet
{
	/// <summary>
	/// DocRowクラスは、MS-AccessのTableDefのFieldの情報の1行分を保持するクラスです。
	/// </summary>
	public class DocRow
	{
		private	long		mSeqNo;			//Field番号
		private	string		mName;			//FieldName
		private string		mType;			//Field Type
		private	long		mSize;			//Field Size
		private	string		mDescription;	//Description
		private bool		mPKey;			//Primary Key
		public DocRow(long seq, DAO.Field fld)
		{
			mSeqNo			= seq;
			mName			= fld.Name;
			mType			= Utility.GetFieldTypeName(fld.Type);	//フィールド型名
			mSize			= fld.Size;
			// For a field without a Description property, GetItem returns null and reading Value
			// throws. The exception is logged and the description stays null.
			try{
				mDescription	= (string)Utility.GetItem(fld.Properties, "Description").Value;
			}catch(System.NullReferenceException ex){
				Console.Error.WriteLine("Can't find 'Description' property in field.");
				Console.Error.WriteLine(ex.Message);
			}
		}
		public long		SeqNo		{	get{return mSeqNo;}		}				//Field番号
		public string	Name		{	get{return mName;}		}				//FieldName
		public string	Type		{	get{return mType;}		}				//Field Type
		public long		Size		{	get{return mSize;}		}				//Field Size
		public string	Description	{	get{return mDescription;}}				//Description
		public bool		PKey		{	get{return mPKey;}set{mPKey = value;}}	//Primary Key

	}
}
