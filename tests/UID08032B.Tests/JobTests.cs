using System;
using Xunit;

namespace UID08032B.Tests
{
	/// <summary>
	/// One test a job of the panel, each a request through UID08032BUI as the host makes it.
	/// </summary>
	public class JobTests
	{
		private Page _PAGE = new Page();

		[Fact]
		public void OpenShowsTheHeadersLinesAndTheFirstLine()
		{
			_PAGE.Exec("INSERT INTO ZZCDF VALUES ('UID08032B', 'PALLET', 'C', 10, 0, 'ADDNEW,UPDATE', 'YES', '', 'Pallet', 130000)");

			string cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "UID08032A.XTM_NO", "H1");

			Assert.Equal("H10001", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
			Assert.Equal("Bolt", Page.Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
			Assert.Equal("2026-12-01", Page.Field(cHtml, "Txt_VARIABLE_TRANS_DATE"));
			Assert.Contains("<th>Item *</th>", cHtml);
			Assert.Contains("name=\"btn_ADD\"", cHtml);
			Assert.Contains("name=\"ZZLookup\"", cHtml);
			Assert.Equal(3, Page.GridRows(cHtml));
			Assert.Contains("<th>Pallet</th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_PALLET\"", cHtml);
			Assert.Contains("<th>Security code 1</th><td colspan=\"1\"><span id=\"Txt_TMRDTLM_USECURITY_CODE1\">HQ</span>", cHtml);
			Assert.Contains("<span id=\"Txt_TMRDTLM_UZADD_USER\">ADMIN</span>", cHtml);

			cHtml = _PAGE.Post("ZZLiveBlock", Page.LIVE_BLOCK, "UID08032A.XTM_NO", "H1", "lnk_TMRDTLM_TM_DT", "H10002");
			Assert.Equal("H10002", Page.Field(cHtml, "Txt_TMRDTLM_TM_DT"));
		}
	}
}
