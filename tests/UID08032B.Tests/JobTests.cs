/*
 * Runs each job of the panel from end to end. Every test posts form values through Page, which
 * runs UID08032BUI against a freshly seeded SQLite file. The test then reads fields, message codes
 * and grid rows from the HTML that comes back, or checks the stored rows directly. The last tests
 * call Search on the business object from Page.Logic, without the page. xUnit makes a new instance
 * for each test, so the _PAGE initializer rebuilds the database before every test and no test sees
 * another test's inserts.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

namespace UID08032B.Tests
{
	/// <summary>
	/// One test a job of the panel, each a request through UID08032BUI as the host makes it.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// Constructing Page deletes and reseeds the database file, so each test starts from the
		/// same three headers, where H1 holds lines H10001 to H10003 and H2 holds H20001.
		/// </summary>
		private Page _PAGE = new Page();

		[Fact]
		public void OpenShowsTheHeadersLinesAndTheFirstLine()
		{
			_PAGE.Exec("INSERT INTO ZZCDF VALUES ('UID08032B', 'PALLET', 'C', 10, 0, 'ADDNEW,UPDATE', 'YES', '', 'Pallet', 130000)");

			// This first request has no IsPostBack and no event, so the panel should open header
			// H1 on its first line. Bolt comes from PARTBLM through the line's item I1.
			string cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "UID08032A.XTM_NO", "H1");

			Assert.Equal("H10001", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal("Bolt", Page.Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
			Assert.Equal("2026-12-01", Page.Field(cHtml, "Txt_VARIABLE_TRANS_DATE"));
			Assert.Contains("<th>Item *</th>", cHtml);
			Assert.Contains("name=\"btn_ADD\"", cHtml);
			Assert.Contains("name=\"ZZLookup\"", cHtml);
			// The three grid rows are H1's three seeded lines; H2's line H20001 must not appear.
			Assert.Equal(3, Page.GridRows(cHtml));
			Assert.Contains("<th>Pallet</th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_PALLET\"", cHtml);
			Assert.Contains("<th>Security code 1</th><td colspan=\"1\"><span id=\"Txt_TMRDTLM_USECURITY_CODE1\">HQ</span>", cHtml);
			Assert.Contains("<span id=\"Txt_TMRDTLM_UZADD_USER\">ADMIN</span>", cHtml);

			// Posting lnk_TMRDTLM_TM_DT picks the line to show instead of the first one.
			cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "UID08032A.XTM_NO", "H1", "lnk_TMRDTLM_TM_DT", "H10002");
			Assert.Equal("H10002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
		}

		[Fact]
		public void BrowseMovesThroughTheHeadersLines()
		{
			// PostLine posts the stored fields of the line named first, as if that line were on
			// screen. NEXT from H10001 then moves to H10002, and FIRST and LAST jump to the ends
			// of H1's lines.
			Assert.Equal("H10002", Page.Field(_PAGE.PostLine("H10001", "ZZEventArgs", "NEXT", "ZZEventStatus", "VIEW"),
				"Txt_TMRDTLM_TM_DT"));
			Assert.Equal("H10001", Page.Field(_PAGE.PostLine("H10002", "ZZEventArgs", "PREV", "ZZEventStatus", "VIEW"),
				"Txt_TMRDTLM_TM_DT"));
			Assert.Equal("H10003", Page.Field(_PAGE.PostLine("H10001", "ZZEventArgs", "LAST", "ZZEventStatus", "VIEW"),
				"Txt_TMRDTLM_TM_DT"));
			Assert.Equal("H10001", Page.Field(_PAGE.PostLine("H10003", "ZZEventArgs", "FIRST", "ZZEventStatus", "VIEW"),
				"Txt_TMRDTLM_TM_DT"));
		}

		[Fact]
		public void LookupShowsTheFirstMatchingLineAndTheMatchesInTheGrid()
		{
			// The quick field ZZLOOKUP_ANY_COLUMN matches the text against any column. Only H10002
			// has the remark second, so one grid row remains, and the lookup text comes back in
			// the hidden UID08032B.lookup field.
			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "LOOKUP", "ZZEventStatus", "VIEW",
				"Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "ZZLookup", "second");

			Assert.Equal("H10002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal(1, Page.GridRows(cHtml));
			Assert.Equal("second", Page.Field(cHtml, "UID08032B.lookup"));
		}

		[Fact]
		public void PickShowsTheClickedLine()
		{
			string cPK_DATA = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("TM_DT=H10003"));

			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "PICKUP", "ZZEventStatus", "VIEW", "ZZEventOpts", cPK_DATA);

			Assert.Equal("H10003", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Contains("<tr onclick=\"ZZPost('PICKUP','VIEW','" + cPK_DATA + "')\" class=\"pointer\">", cHtml);
		}

		[Fact]
		public void AddFillsTheHeaderAndItemThenSaveStoresTheNumberedLine()
		{
			// A ZZDEFAULT row for TRANS_RMK should fill the remark textarea of a new line.
			_PAGE.Exec("INSERT INTO ZZDEFAULT VALUES ('UID08032B', 'TRANS_RMK', 'by default')");
			// A DEFAULT event in ADDNEW on header H3, which has no lines, should copy the header's
			// reference R3 and warehouse reference W2 into the form.
			string cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "IsPostBack", "1", "UID08032A.XTM_NO", "H3",
				"Txt_TMRDTLM_TM_NO", "H3", "ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW");
			Assert.Equal("ADDNEW", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("R3", Page.Field(cHtml, "Txt_TMRDTLM_REFX_NO"));
			Assert.Equal("2026-12-03", Page.Field(cHtml, "Txt_VARIABLE_TRANS_DATE"));
			Assert.Equal("W2", Page.Field(cHtml, "Txt_VARIABLE_WH_REFX"));
			Assert.Contains(">by default</textarea>", cHtml);
			Assert.Contains("name=\"Txt_TMRDTLM_ITEM_NO\" value=\"\" size=\"18\" data-addnew=\"1\" onblur=", cHtml);

			// The second DEFAULT post now carries item I1, so the item name and unit are expected
			// from PARTBLM.
			cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "IsPostBack", "1", "UID08032A.XTM_NO", "H3",
				"ZZVIEW_STATUS_CODE", "ADDNEW", "Txt_TMRDTLM_TM_NO", "H3", "Txt_TMRDTLM_ITEM_NO", "I1",
				"ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW");
			Assert.Equal("Bolt", Page.Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
			Assert.Equal("PCS", Page.Field(cHtml, "Txt_TMRDTLM_UOM_CODE"));

			// The SAVE posts every field of the new line. Because H3 had no lines, the new TM_DT
			// is expected as the header number followed by serial 0001, giving H30001. The stock
			// of 40 matches the STKRTBM row for I1, W1, L1, RED and M.
			cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "IsPostBack", "1", "UID08032A.XTM_NO", "H3",
				"ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW",
				"Txt_TMRDTLM_TM_NO", "H3", "Txt_TMRDTLM_ITEM_NO", "I1", "Txt_TMRDTLM_UOM_CODE", "PCS",
				"Txt_VARIABLE_WH_CODE", "W1", "Txt_TMRDTLM_TRANS_UDFX1", "L1", "Txt_VARIABLE_WH_REFX", "W2",
				"Txt_TMRDTLM_TRANS_UDFN1", "L2", "Txt_TMRDTLM_TRANS_UDFX3", "RED", "Txt_TMRDTLM_TRANS_UDFX4", "M",
				"Txt_TMRDTLM_TRANS_QTY", "2.5", "Txt_TMRDTLM_REFX_NO", "R3");

			// An empty code list means the page shows no message, so the save raised no error.
			Assert.Empty(Page.Codes(cHtml));
			Assert.Equal("VIEW", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("H30001", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal("40", Page.Field(cHtml, "Txt_VARIABLE_STK_QTY"));
			var oRow = _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_NO = 'H3'")[0];
			Assert.Equal("H30001", oRow["TM_DT"]);
			Assert.Equal("1", oRow["SERIAL_NO"]);
			Assert.Equal("2.5", oRow["TRANS_QTY"]);
			Assert.Equal("ADMIN", oRow["ZADD_USER"]);
			Assert.Equal("HQ", oRow["ZSECURITY_CODE1"]);
			Assert.Equal("50", oRow["ZSECURITY_RIGHT"]);
		}

		[Fact]
		public void EditThenSaveStoresTheChangeWithWhoChangedIt()
		{
			// EDIT should switch to UPDATE and render the stored quantity 6 as an editable input.
			string cHtml = _PAGE.PostLine("H10002", "ZZEventArgs", "EDIT", "ZZEventStatus", "UPDATE");
			Assert.Equal("UPDATE", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Contains("name=\"Txt_TMRDTLM_TRANS_QTY\" value=\"6\" size=\"12\" data-addnew=\"1\" />", cHtml);

			cHtml = _PAGE.PostLine("H10002", "ZZVIEW_STATUS_CODE", "UPDATE", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW",
				"Txt_TMRDTLM_TRANS_QTY", "9", "Txt_TMRDTLM_TRANS_RMK", "changed");

			Assert.Empty(Page.Codes(cHtml));
			Assert.Equal("VIEW", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
			var oRow = _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_DT = 'H10002'")[0];
			Assert.Equal("9", oRow["TRANS_QTY"]);
			Assert.Equal("changed", oRow["TRANS_RMK"]);
			Assert.Equal("ADMIN", oRow["ZCHG_USER"]);
			// The update must leave the add stamp at its seeded value and record only the change
			// user.
			Assert.Equal("2026-12-01 08:00:00", oRow["ZADD_DATE"]);

			using (SqliteConnection objWriter = new SqliteConnection("Data Source=" + Page.DB_FILE))
			{
				objWriter.Open();
				using (SqliteTransaction objTransaction = objWriter.BeginTransaction())
				{
					cHtml = _PAGE.PostLine("H10002", "ZZVIEW_STATUS_CODE", "UPDATE", "ZZEventArgs", "SAVE",
						"ZZEventStatus", "VIEW", "Txt_TMRDTLM_TRANS_QTY", "10");
				}
			}
			Assert.Equal(new[] { "Exception" }, Page.Codes(cHtml));
			Assert.Equal("9", _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_DT = 'H10002'")[0]["TRANS_QTY"]);
		}

		[Fact]
		public void DeleteRemovesTheLineAndShowsTheNext()
		{
			// Deleting H10002 should remove its row and show the next line, H10003.
			string cHtml = _PAGE.PostLine("H10002", "ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW");

			Assert.Empty(_PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_DT = 'H10002'"));
			Assert.Equal("H10003", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
		}

		[Fact]
		public void CancelLeavesAddNewAndShowsTheFirstLine()
		{
			// CANCEL from ADDNEW, with an empty line key, should return to VIEW and show H1's
			// first line.
			string cHtml = _PAGE.PostLine("H10003", "ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "CANCEL",
				"ZZEventStatus", "VIEW", "Txt_TMRDTLM_TM_DT", "");

			Assert.Equal("VIEW", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("H10001", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
		}

		[Fact]
		public void ActiveTabRestoresTheLookupChooserAndStage()
		{
			// ACTIVETAB should restore the lookup text, the chosen column and the stage from the
			// hidden UID08032B fields, and keep the posted line shown.
			string cHtml = _PAGE.PostLine("H10002", "ZZEventArgs", "ACTIVETAB", "ZZEventStatus", "VIEW",
				"UID08032B.lookup", "Nut", "UID08032B.column", "TMRDTLM.ITEM_NO", "UID08032B.stage", "S1");

			Assert.Equal("H10002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal("Nut", Page.Field(cHtml, "ZZLookup"));
			Assert.Equal("TMRDTLM.ITEM_NO", Page.Field(cHtml, "Txt_Quick_Field"));
			Assert.Equal("S1", Page.Field(cHtml, "ZZVIEW_STAGEU_CODE"));
		}

		[Fact]
		public void UserDefinedEventKeepsTheLineShown()
		{
			// An event name the panel does not define, here PRINT_LABEL, should raise no message,
			// keep the line shown and take UPDATE from ZZEventStatus as the new status.
			string cHtml = _PAGE.PostLine("H10002", "ZZVIEW_STATUS_CODE", "VIEW",
				"ZZEventArgs", "PRINT_LABEL", "ZZEventStatus", "UPDATE", "ZZEventOpts", "A4");

			Assert.Empty(Page.Codes(cHtml));
			Assert.Equal("H10002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal("UPDATE", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
		}

		[Fact]
		public void WithoutAccessRightThePageShowsNoLine()
		{
			// An unknown live block has no access right. The page should report NotAccessRight and
			// render an empty line key, no grid rows and no security caption.
			string cHtml = _PAGE.Post("ZZLiveBlock", "UNKNOWN", "UID08032A.XTM_NO", "H1");

			Assert.Equal(new[] { "NotAccessRight" }, Page.Codes(cHtml));
			Assert.Equal("", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal(0, Page.GridRows(cHtml));
			Assert.DoesNotContain("Security code 1", cHtml);

			// The same check through the business object: Search records the NotAccessRight
			// exception and returns an empty Wxf.
			UID08032BE objE = Page.Logic("UNKNOWN").Search(new XEventArgs(), new UID08032BE());
			Assert.Equal("NotAccessRight", objE.Exceptions[0].Logistic);
			Assert.Empty(objE.Wxf.Rows);
		}

		[Fact]
		public void SearchReturnsTheQueryRowsWithTheirKeys()
		{
			UID08032BM objM = Page.Logic(Page.LIVE_BLOCK);
			XEventArgs objArgs = new XEventArgs();
			// Top caps the row count at five. The T1 and V1 pair filters column TMRDTLM.TM_NO on
			// the value H1.
			objArgs.Top = 5;
			objArgs.Data["T1"] = "TMRDTLM.TM_NO";
			objArgs.Data["V1"] = "H1";

			Wxf objWxf = objM.Search(objArgs, new UID08032BE()).Wxf;

			Assert.Equal(3, objWxf.Rows.Count);
			// Row index 1 is the second line, H10002. Split cuts PK_DATA at the pipe character,
			// base64-decodes each item and keeps the key left of the first equals sign, so the
			// text TM_DT=H10002 gives the key TM_DT with the value H10002.
			Spliter objSpliter = new Spliter((string)objWxf.Rows[1]["PK_DATA"]);
			objSpliter.DecodeBase64 = true;
			objSpliter.Split();
			Assert.Equal("H10002", objSpliter["TM_DT"]);
			Assert.Equal("I2", objWxf.Rows[1]["ITEM_NO"]);
		}
	}
}
