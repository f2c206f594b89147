/*
 * Checks that dbText is named "Text" and that 13, which DataTypeEnum omits, gives "(Unknown)".
 */
using AccessDocumenterDotNet;
using Xunit;

public class UtilityTests
{
	[Fact]
	public void FieldTypeNameIsTextForDbTextAndUnknownForUnmappedCode()
	{
		Assert.Equal("Text", Utility.GetFieldTypeName((long)DAO.DataTypeEnum.dbText));
		Assert.Equal("(Unknown)", Utility.GetFieldTypeName(13));
	}
}
