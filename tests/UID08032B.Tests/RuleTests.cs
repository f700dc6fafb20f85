/*
 * Checks the rules the jobs rest on: the ends of browsing, the sort setting, lookup by a chosen
 * column, required and existence checks, line numbering, resaving an unchanged line, per-action
 * rights, data rules and grid paging. Each test changes the seeded database through Exec or
 * through posts, then asserts on message codes, form fields and stored rows. SaveNew builds an
 * ADDNEW save on a chosen header for the save cases.
 */
using System;
using System.Text.RegularExpressions;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

namespace UID08032B.Tests
{
	/// <summary>
	/// The rules, branches and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Each test gets a new instance and so a freshly seeded database.
		/// </summary>
		private Page _PAGE = new Page();

		private string SaveNew(string cTM_NO, params string[] oPairs)
		{
			// The fixed part posts an ADDNEW save with unit PCS and warehouses W1 and W2. Item,
			// quantity, reference and other fields come from oPairs.
			string[] oValues = { "ZZLiveBlock", Page.LIVE_BLOCK, "IsPostBack", "1", "UID08032A.XTM_NO", cTM_NO,
				"ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW",
				"Txt_TMRDTLM_TM_NO", cTM_NO, "Txt_TMRDTLM_UOM_CODE", "PCS", "Txt_VARIABLE_WH_CODE", "W1",
				"Txt_VARIABLE_WH_REFX", "W2" };
			string[] oAll = new string[oValues.Length + oPairs.Length];
			oValues.CopyTo(oAll, 0);
			// The pairs are appended, not merged, so a key already in the fixed part would be
			// posted twice.
			oPairs.CopyTo(oAll, oValues.Length);
			return _PAGE.Post(oAll);
		}

		[Fact]
		public void BrowsingPastTheEndsOrOnNoLineSaysSo()
		{
			// PREV on the first line should give DataBOF with its message and leave H10001 shown.
			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "PREV", "ZZEventStatus", "VIEW");
			Assert.Equal(new[] { "DataBOF" }, Page.Codes(cHtml));
			Assert.Contains("first line reached", cHtml);
			Assert.Equal("H10001", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));

			Assert.Equal(new[] { "DataEOF" }, Page.Codes(_PAGE.PostLine("H10003", "ZZEventArgs", "NEXT", "ZZEventStatus", "VIEW")));

			// Header H3 has no lines, so any browse should give DataBlank and an empty grid.
			cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "IsPostBack", "1", "UID08032A.XTM_NO", "H3",
				"ZZEventArgs", "FIRST", "ZZEventStatus", "VIEW");
			Assert.Equal(new[] { "DataBlank" }, Page.Codes(cHtml));
			Assert.Equal(0, Page.GridRows(cHtml));
		}

		[Fact]
		public void DescendingOrderBrowsesFromTheLastLine()
		{
			// With ZZOrderByAsc set to NO the order reverses, so FIRST lands on H10003 and NEXT
			// from there goes to H10002.
			_PAGE.Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZOrderByAsc'");

			Assert.Equal("H10003", Page.Field(_PAGE.PostLine("H10001", "ZZEventArgs", "FIRST", "ZZEventStatus", "VIEW"),
				"Txt_TMRDTLM_TM_DT"));
			Assert.Equal("H10002", Page.Field(_PAGE.PostLine("H10003", "ZZEventArgs", "NEXT", "ZZEventStatus", "VIEW"),
				"Txt_TMRDTLM_TM_DT"));
		}

		[Fact]
		public void LookupByAChosenColumnMatchesOnlyThatColumn()
		{
			// With any-column lookup turned off, the chooser should list the columns, starting
			// with TM_NO. Among the remarks, ird matches only third, which belongs to H10003.
			_PAGE.Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZLOOKUP_ANY_COLUMN'");
			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "LOOKUP", "ZZEventStatus", "VIEW",
				"Txt_Quick_Field", "TMRDTLM.TRANS_RMK", "ZZLookup", "ird");
			Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"TMRDTLM.TM_NO\">Transfer no.</option>", cHtml);
			Assert.Equal("H10003", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal(1, Page.GridRows(cHtml));

			// Searching ird in ITEM_NO matches nothing, so the posted line H10001 stays shown with
			// an empty grid.
			cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "LOOKUP", "ZZEventStatus", "VIEW",
				"Txt_Quick_Field", "TMRDTLM.ITEM_NO", "ZZLookup", "ird");
			Assert.Equal("H10001", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal(0, Page.GridRows(cHtml));
		}

		[Fact]
		public void SaveWithoutTheRequiredFieldsStoresNothing()
		{
			// SaveNew posts no item, quantity or reference, so three DataMiss codes are expected.
			// The form stays in ADDNEW with the typed remark kept, and H1 still has its three
			// lines.
			string cHtml = SaveNew("H1", "Txt_TMRDTLM_TRANS_RMK", "typed");

			Assert.Equal(new[] { "DataMiss", "DataMiss", "DataMiss" }, Page.Codes(cHtml));
			Assert.Contains("Item: is required", cHtml);
			Assert.Equal("ADDNEW", Page.Field(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Contains(">typed</textarea>", cHtml);
			Assert.Equal(3, _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_NO = 'H1'").Count);
		}

		[Fact]
		public void SaveWithUnknownValuesNamesEachAndStoresNothing()
		{
			// Six DataNotFd codes are expected for this set of posted values. L2 is a location of
			// W2 in WHLOCTM, not of the posted W1, so it fails as Location from even though it
			// exists.
			string cHtml = SaveNew("H1", "Txt_TMRDTLM_ITEM_NO", "I9", "Txt_TMRDTLM_TRANS_QTY", "1", "Txt_TMRDTLM_REFX_NO", "R1",
				"Txt_TMRDTLM_TRANS_UDFX1", "L2", "Txt_TMRDTLM_TRANS_UDFN1", "L9", "Txt_TMRDTLM_TRANS_UDFX3", "BLUE",
				"Txt_TMRDTLM_TRANS_UDFX4", "XL");

			Assert.Equal(new[] { "DataNotFd", "DataNotFd", "DataNotFd", "DataNotFd", "DataNotFd", "DataNotFd" }, Page.Codes(cHtml));
			Assert.Contains("Location from: does not exist L2", cHtml);
			Assert.Equal("I9", Page.Field(cHtml, "Txt_TMRDTLM_ITEM_NO"));
			Assert.Equal(3, _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_NO = 'H1'").Count);

			// A header number with no TMRHDTM row should be refused, and no line stored under it.
			cHtml = SaveNew("H9", "Txt_TMRDTLM_ITEM_NO", "I1", "Txt_TMRDTLM_TRANS_QTY", "1", "Txt_TMRDTLM_REFX_NO", "R1");
			Assert.Contains("Transfer no.: does not exist H9", cHtml);
			Assert.Empty(_PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_NO = 'H9'"));
		}

		[Fact]
		public void TheSecondLineOfAHeaderIsNumberedAfterTheFirst()
		{
			// H2 already holds H20001, so the next line gets serial 2 and the number H20002.
			string cHtml = SaveNew("H2", "Txt_TMRDTLM_ITEM_NO", "I2", "Txt_TMRDTLM_TRANS_QTY", "3", "Txt_TMRDTLM_REFX_NO", "R2");

			Assert.Equal("H20002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal("2", _PAGE.Rows("SELECT SERIAL_NO FROM TMRDTLM WHERE TM_DT = 'H20002'")[0]["SERIAL_NO"]);
		}

		[Fact]
		public void SavingAnUnchangedLineStoresTheSameValues()
		{
			// A quantity with two decimals tests that the rendered form, posted back unchanged,
			// stores the same value.
			_PAGE.Exec("UPDATE TMRDTLM SET TRANS_QTY = 5.25 WHERE TM_DT = 'H10001'");
			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "EDIT", "ZZEventStatus", "UPDATE");
			string[] oPosted = { "ZZLiveBlock", Page.LIVE_BLOCK, "IsPostBack", "1", "UID08032A.XTM_NO", "H1",
				"ZZVIEW_STATUS_CODE", "UPDATE", "ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW" };
			// Copies every text or hidden Txt_ input exactly as rendered. The regex needs type,
			// name and value in that order.
			foreach (Match objMatch in Regex.Matches(cHtml,
				"<input type=\"(?:text|hidden)\" name=\"(Txt_[^\"]*)\" value=\"([^\"]*)\""))
			{
				// The array grows by two slots for each match, one for the name and one for the
				// value.
				Array.Resize(ref oPosted, oPosted.Length + 2);
				oPosted[oPosted.Length - 2] = objMatch.Groups[1].Value;
				oPosted[oPosted.Length - 1] = objMatch.Groups[2].Value;
			}

			Assert.Empty(Page.Codes(_PAGE.Post(oPosted)));
			var oRow = _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_DT = 'H10001'")[0];
			Assert.Equal("5.25", oRow["TRANS_QTY"]);
			Assert.Equal("I1", oRow["ITEM_NO"]);
			Assert.Equal("2026-12-01 08:00:00", oRow["ZADD_DATE"]);
		}

		[Fact]
		public void EachActionNeedsItsRight()
		{
			// Only the ACCESS right remains, so adding, updating and deleting should each be
			// refused with its own code.
			_PAGE.Exec("DELETE FROM ZZRIGHT WHERE RIGHT_CODE <> 'ACCESS'");

			string cHtml = SaveNew("H1", "Txt_TMRDTLM_ITEM_NO", "I1", "Txt_TMRDTLM_TRANS_QTY", "1", "Txt_TMRDTLM_REFX_NO", "R1");
			Assert.Equal(new[] { "NotAddnewRight" }, Page.Codes(cHtml));
			Assert.DoesNotContain("Security code 1", cHtml);
			Assert.Equal(new[] { "NotUpdateRight" }, Page.Codes(_PAGE.PostLine("H10001", "ZZVIEW_STATUS_CODE", "UPDATE",
				"ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW", "Txt_TMRDTLM_TRANS_QTY", "99")));
			Assert.Equal(new[] { "NotDeleteRight" }, Page.Codes(_PAGE.PostLine("H10001", "ZZEventArgs", "DELETE",
				"ZZEventStatus", "VIEW")));
			// All three H1 lines still exist and none holds the quantity 99, so neither the update
			// nor the delete took place.
			Assert.Equal(3, _PAGE.Rows("SELECT * FROM TMRDTLM WHERE TM_NO = 'H1' AND TRANS_QTY < 99").Count);
		}

		[Fact]
		public void ADataRuleKeepsOtherLinesOutOfReach()
		{
			// An ACCESS rule limiting ADMIN to ZSECURITY_CODE1 HQ hides H10003, which is BRANCH.
			// LAST should then stop at H10002 with two grid rows, while the direct Search call is
			// expected to still return three rows.
			_PAGE.Exec("INSERT INTO ZZDATARULE VALUES ('ADMIN', 'TMRDTLM', 'ACCESS', 'ZSECURITY_CODE1', 'HQ')");

			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "LAST", "ZZEventStatus", "VIEW");
			Assert.Equal("H10002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal(2, Page.GridRows(cHtml));
			XEventArgs objArgs = new XEventArgs();
			objArgs.Top = 5;
			Assert.Equal(3, Page.Logic(Page.LIVE_BLOCK).Search(objArgs, new UID08032BE()).Wxf.Rows.Count);

			// The UPDATE rule limits updates to BRANCH lines, so saving H10002, which is HQ,
			// should give DataNotFd and store nothing.
			_PAGE.Exec("INSERT INTO ZZDATARULE VALUES ('ADMIN', 'TMRDTLM', 'UPDATE', 'ZSECURITY_CODE1', 'BRANCH')");
			Assert.Equal(new[] { "DataNotFd" }, Page.Codes(_PAGE.PostLine("H10002", "ZZVIEW_STATUS_CODE", "UPDATE",
				"ZZEventArgs", "SAVE", "ZZEventStatus", "VIEW", "Txt_TMRDTLM_TRANS_QTY", "99")));
			Assert.Empty(_PAGE.Rows("SELECT * FROM TMRDTLM WHERE TRANS_QTY = 99"));
		}

		[Fact]
		public void TheGridShowsThePageThatHoldsTheShownLine()
		{
			// The recursive query counts from 4 through 17, which adds 14 lines, H10004 to H10017,
			// for 17 lines in H1.
			_PAGE.Exec("WITH RECURSIVE N(I) AS (SELECT 4 UNION ALL SELECT I + 1 FROM N WHERE I < 17)"
				+ " INSERT INTO TMRDTLM (TM_NO, TM_DT, SERIAL_NO, ITEM_NO, TRANS_QTY)"
				+ " SELECT 'H1', printf('H1%04d', I), I, 'I1', 1 FROM N");
			string cPK_DATA = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("TM_DT=H10017"));

			string cHtml = _PAGE.PostLine("H10001", "ZZEventArgs", "LAST", "ZZEventStatus", "VIEW");

			// With 17 lines, LAST shows H10017 on a grid page of 2 rows, and FIRST shows a full
			// page of 15; 15 plus 2 makes the 17 lines.
			Assert.Equal("H10017", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal(2, Page.GridRows(cHtml));
			Assert.Contains("<tr onclick=\"ZZPost('PICKUP','VIEW','" + cPK_DATA + "')\" class=\"pointer\">", cHtml);
			Assert.Equal(15, Page.GridRows(_PAGE.PostLine("H10017", "ZZEventArgs", "FIRST", "ZZEventStatus", "VIEW")));
		}
	}
}
