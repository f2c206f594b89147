/*
 * Runs the real entry point against Sample.xml and Template.xls from the working directory. Each
 * test then checks which files appear in its output folder and the text at fixed template
 * addresses. xUnit builds a new instance for each test, so every test gets its own empty temporary
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using AccessDocumenterDotNet;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Xunit;

/// <summary>
/// 利用者と同じ引数でMainClass.Mainを呼び、書かれた.xlsをNPOIで読み戻します。
/// </summary>
public class MainClassTests
{
	private string mFolder = Directory.CreateTempSubdirectory().FullName;	//出力フォルダ

	private int Run(params string[] tables)
	{
		// The template comes before the folder, as on the command line, and no table names selects
		// the all-tables branch.
		return MainClass.Main(new string[] { "Sample.xml", "Template.xls", mFolder }.Concat(tables).ToArray());
	}
	private string[] Files()
	{
		// File names are sorted so the assertions do not depend on the order the directory lists
		// them in.
		return Directory.GetFiles(mFolder).Select(Path.GetFileName).OrderBy(name => name).ToArray();
	}
	private ISheet Sheet(string file)
	{
		using ( FileStream stream = File.OpenRead(Path.Combine(mFolder, file)) ) {
			return new HSSFWorkbook(stream).GetSheetAt(0);
		}
	}
	private static string Text(ISheet sheet, string address)
	{
		CellReference cell = new CellReference(address);
		// A missing row or cell throws here, so each text check also requires the cell to exist.
		return sheet.GetRow(cell.Row).GetCell(cell.Col).StringCellValue;
	}

	[Fact]
	public void AllTablesWriteOneWorkbookATable()
	{
		Assert.Equal(0, Run());
		// Names such as "Orders/2024" and "Returns:2024\Q1" are expected as "Orders_2024.xls" and
		// "Returns_2024_Q1.xls".
		Assert.Equal(new[] { "Customers.xls", "Orders_2024.xls", "ProductCategoryHistory.xls", "Returns_2024_Q1.xls" }, Files());

		ISheet sheet = Sheet("Customers.xls");
		Assert.Equal("Customers", sheet.SheetName);
		// Y3 is expected to hold today's date in the current culture's short format, so this
		// depends on when and where the test runs.
		Assert.Equal(new[] { "1", "Customers", "", "", DateTime.Now.ToString("d"), "顧客マスタ" },
			new[] { "A3", "F3", "Q3", "F4", "Y3", "F6" }.Select(address => Text(sheet, address)));
		Assert.Equal(new[] { "1", "*", "CustomerID", "Long", "4", "顧客番号" },
			new[] { "B12", "C12", "D12", "I12", "L12", "N12" }.Select(address => Text(sheet, address)));
		Assert.Equal(new[] { "2", "", "CustomerName", "Text", "50", "", "" },
			new[] { "B13", "C13", "D13", "I13", "L13", "N14", "N15" }.Select(address => Text(sheet, address)));
		// These are zero-based indexes, so this is cell AF13, on the second field row.
		Assert.Equal(BorderStyle.Thin, sheet.GetRow(12).GetCell(31).CellStyle.BorderBottom);

		sheet = Sheet("Orders_2024.xls");
		Assert.Equal("Orders_2024", sheet.SheetName);
		Assert.Equal(new[] { "Orders/2024", "Orders", @";DATABASE=C:\Data\Sales.mdb" },
			new[] { "F3", "Q3", "F4" }.Select(address => Text(sheet, address)));
		Assert.Equal(new[] { "*", "*", "" },
			new[] { "C12", "C13", "C14" }.Select(address => Text(sheet, address)));

		sheet = Sheet("Returns_2024_Q1.xls");
		Assert.Equal("Returns_2024_Q1", sheet.SheetName);
		Assert.Equal(@"Returns:2024\Q1", Text(sheet, "F3"));

		sheet = Sheet("ProductCategoryHistory.xls");
		// The expected sheet name keeps only the first 20 characters of the table name.
		Assert.Equal("ProductCategoryHisto", sheet.SheetName);
		Assert.Equal("", Text(sheet, "F6"));
	}

	[Fact]
	public void NamedTablesWriteOnlyThoseAndUnknownNameFails()
	{
		// An unknown name makes the result 1, but the tables named before and after it are still
		// written.
		Assert.Equal(1, Run("Orders/2024", "Unknown", "Customers"));
		Assert.Equal(new[] { "Customers.xls", "Orders_2024.xls" }, Files());
		Assert.Equal("Orders/2024", Text(Sheet("Orders_2024.xls"), "F3"));
	}

	[Fact]
	public void FewerThanThreeArgumentsFail()
	{
		Assert.Equal(1, MainClass.Main(new[] { "Sample.xml", "Template.xls" }));
		// Too few arguments return before anything opens, so nothing is written.
		Assert.Empty(Files());
	}
}
