/*
 * Sets up each test's data and sends requests to the panel. The constructor rebuilds the SQLite
 * file from the shipped schema file and a fixed seed. Post url-encodes name/value pairs into a
 * query string, runs UID08032BUI.ProcessRequest on a hand-built HttpContext and returns the HTML
 * that was written. PostLine first fills in the stored fields of one line and then calls Post.
 * Field, Codes and GridRows read results from that HTML by regex, while Exec and Rows reach the
 * database on connections of their own. Tests run one at a time, as the assembly attribute sets,
 * because they share the database file, HttpContext.Current and the static configuration.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID08032B.Tests
{
	/// <summary>
	/// A fresh database from the shipped SQL file with two headers and their lines, and requests
	/// to the panel the way the host hands them on.
	/// </summary>
	public class Page
	{
		/// <summary>
		/// The live block the tests post as the signed-in user; saved rows show that user as ADMIN,
		/// while any other block, such as UNKNOWN, gets NotAccessRight.
		/// </summary>
		public const string LIVE_BLOCK = "LB-ADMIN-0001";
		public static readonly string DB_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UID08032B.db");

		/// <summary>
		/// This private static field of ConfigurationManager holds the active configuration system;
		/// Post writes the captured value back into it before each request.
		/// </summary>
		private static readonly FieldInfo CONFIG_SYSTEM = typeof(ConfigurationManager).GetField("configSystem",
			BindingFlags.NonPublic | BindingFlags.Static);
		private static readonly object CLIENT_CONFIG;

		/// <summary>
		/// Mono's System.Web reads only a hosted site's web.config; the tests keep the test host's
		/// own configuration, which is the site's web.config too.
		/// </summary>
		static Page()
		{
			ConfigurationManager.AppSettings.Get("DbName");
			CLIENT_CONFIG = CONFIG_SYSTEM.GetValue(null);
		}

		public Page()
		{
			// File.Delete does nothing when the file is absent, so the first test also starts
			// cleanly.
			File.Delete(DB_FILE);
			Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UID08032B.sql")));
			// In this seed H3 has no lines and H10003 is the only line with the security code
			// BRANCH. The single STKRTBM row holds stock only for I1 at W1, L1, RED and M. The
			// tests' expectations rest on these values.
			Exec("INSERT INTO TMRHDTM VALUES ('H1', 'R1', 'TR', '2026-12-01 00:00:00', 'W1', 'W2'),"
				+ " ('H2', 'R2', 'TR', '2026-12-02 00:00:00', 'W1', 'W2'), ('H3', 'R3', 'TR', '2026-12-03 00:00:00', 'W1', 'W2');"
				+ "INSERT INTO PARTBLM VALUES ('I1', 'Bolt', 'M8', 'PCS'), ('I2', 'Nut', 'M8', 'PCS');"
				+ "INSERT INTO UOMTBLM VALUES ('PCS'); INSERT INTO COLORTM VALUES ('RED'); INSERT INTO SIZECDM VALUES ('M');"
				+ "INSERT INTO WHLOCTM VALUES ('W1', 'L1'), ('W2', 'L2');"
				+ "INSERT INTO STKRTBM VALUES ('I1', 'W1', 'L1', 'RED', 'M', 40);"
				+ "INSERT INTO TMRDTLM (TM_NO, TM_DT, SERIAL_NO, ITEM_NO, UOM_CODE, TRANS_UDFX1, TRANS_UDFN1, TRANS_UDFX3,"
				+ " TRANS_UDFX4, TRANS_QTY, REFX_NO, TRANS_RMK, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1) VALUES"
				+ " ('H1', 'H10001', 1, 'I1', 'PCS', 'L1', 'L2', 'RED', 'M', 5, 'R1', 'first', '2026-12-01 08:00:00', 'ADMIN', 'HQ'),"
				+ " ('H1', 'H10002', 2, 'I2', 'PCS', 'L1', 'L2', 'RED', 'M', 6, 'R1', 'second', '2026-12-01 08:00:00', 'ADMIN', 'HQ'),"
				+ " ('H1', 'H10003', 3, 'I1', 'PCS', 'L1', 'L2', 'RED', 'M', 7, 'R1', 'third', '2026-12-01 08:00:00', 'ADMIN',"
				+ " 'BRANCH'),"
				+ " ('H2', 'H20001', 1, 'I2', 'PCS', 'L1', 'L2', 'RED', 'M', 8, 'R2', 'other', '2026-12-02 08:00:00', 'ADMIN', 'HQ');");
		}

		/// <summary>
		/// One request to UID08032B.aspx with these values; the page that comes back.
		/// </summary>
		public string Post(params string[] oPairs)
		{
			List<string> oQuery = new List<string>();
			// The pairs alternate name and value; an odd count throws when the last name has no
			// value to read.
			for (int i = 0; i < oPairs.Length; i += 2)
			{
				oQuery.Add(HttpUtility.UrlEncode(oPairs[i]) + "=" + HttpUtility.UrlEncode(oPairs[i + 1]));
			}
			StringWriter objWriter = new StringWriter();
			HttpContext objContext = new HttpContext(new HttpRequest("UID08032B.aspx", "http://localhost/UID08032B.aspx",
				string.Join("&", oQuery)), new HttpResponse(objWriter));
			// Restores the test host's configuration, which the panel reads for DbName, in case
			// System.Web replaced it since the last request.
			CONFIG_SYSTEM.SetValue(null, CLIENT_CONFIG);
			// ZZGeneral.XRequest reads posted values through HttpContext.Current, so the current
			// context must be set before the panel runs.
			HttpContext.Current = objContext;
			new UID08032BUI().ProcessRequest(objContext);
			return objWriter.ToString();
		}

		/// <summary>
		/// A request of the signed-in user on header H1, posting the fields of the shown line tmDt.
		/// </summary>
		public string PostLine(string cTM_DT, params string[] oPairs)
		{
			// Starts from the stored fields of the line. A line key with no row gives an empty
			// dictionary, so only the fixed keys and the pairs are posted.
			Dictionary<string, string> objValues = LineFields(cTM_DT);
			objValues["ZZLiveBlock"] = LIVE_BLOCK;
			objValues["IsPostBack"] = "1";
			objValues["UID08032A.XTM_NO"] = "H1";
			for (int i = 0; i < oPairs.Length; i += 2)
			{
				// Pairs override the prefilled fields; for example, a pair for
				// Txt_TMRDTLM_TRANS_QTY with 9 replaces the stored 6 of H10002.
				objValues[oPairs[i]] = oPairs[i + 1];
			}
			List<string> oValues = new List<string>();
			foreach (KeyValuePair<string, string> objValue in objValues)
			{
				oValues.Add(objValue.Key);
				oValues.Add(objValue.Value);
			}
			return Post(oValues.ToArray());
		}

		public Dictionary<string, string> LineFields(string cTM_DT)
		{
			Dictionary<string, string> objFields = new Dictionary<string, string>();
			foreach (Dictionary<string, string> objRow in Rows("SELECT * FROM TMRDTLM WHERE TM_DT = '" + cTM_DT + "'"))
			{
				foreach (string cColumn in new[] { "TM_NO", "TM_DT", "ITEM_NO", "UOM_CODE", "TRANS_UDFX1", "TRANS_UDFN1",
					"TRANS_UDFX3", "TRANS_UDFX4", "TRANS_QTY", "REFX_NO", "TRANS_RMK" })
				{
					objFields["Txt_TMRDTLM_" + cColumn] = objRow[cColumn];
				}
				// The warehouse fields are not TMRDTLM columns, so they are posted as the W1 and
				// W2 of the seeded headers.
				objFields["Txt_VARIABLE_WH_CODE"] = "W1";
				objFields["Txt_VARIABLE_WH_REFX"] = "W2";
			}
			return objFields;
		}

		/// <summary>
		/// The panel's business logic as a caller of Search sets it up for the signed-in user.
		/// </summary>
		public static UID08032BM Logic(string cLiveBlock)
		{
			// Points the live manager at the database named IXLELIN before the live block's logon
			// id is read.
			XLiveManagement objLiveManagement = XLiveManagement.getInstance();
			objLiveManagement.DbName = "IXLELIN";
			UID08032BM objM = new UID08032BM();
			objM.Trans = new Dot.StreamObject.StreamContext("IXLELIN");
			objM.ZZLiveBlock = cLiveBlock;
			objM.ZZLOGON_ID = objLiveManagement[cLiveBlock].getValue("LOGON_ID");
			objM.Initialize();
			return objM;
		}

		public static string Field(string cHtml, string cName)
		{
			// The regex needs the value attribute right after name. A missing field gives null,
			// while a field that is present but empty gives the empty string, which the access
			// test relies on. The value is HTML-decoded, so &amp; reads back as &.
			Match objMatch = Regex.Match(cHtml, "name=\"" + Regex.Escape(cName) + "\" value=\"([^\"]*)\"");
			return objMatch.Success ? HttpUtility.HtmlDecode(objMatch.Groups[1].Value) : null;
		}

		public static List<string> Codes(string cHtml)
		{
			List<string> oCodes = new List<string>();
			// Codes are kept in page order and duplicates stay, so three missing fields show up as
			// three DataMiss entries.
			foreach (Match objMatch in Regex.Matches(cHtml, "<li data-code=\"([^\"]*)\""))
			{
				oCodes.Add(objMatch.Groups[1].Value);
			}
			return oCodes;
		}

		public static int GridRows(string cHtml)
		{
			// Each grid row posts PICKUP on click, so counting those openings counts the grid
			// rows.
			return Regex.Matches(cHtml, "<tr onclick=\"ZZPost\\('PICKUP'").Count;
		}

		public void Exec(string cSql)
		{
			// Each call opens and closes its own connection. The seed and schema batches hold
			// several statements in one string.
			using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + DB_FILE))
			{
				objConnection.Open();
				using (SqliteCommand objCommand = new SqliteCommand(cSql, objConnection))
				{
					objCommand.ExecuteNonQuery();
				}
			}
		}

		public List<Dictionary<string, string>> Rows(string cSql)
		{
			List<Dictionary<string, string>> oRows = new List<Dictionary<string, string>>();
			using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + DB_FILE))
			{
				objConnection.Open();
				using (SqliteCommand objCommand = new SqliteCommand(cSql, objConnection))
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					while (objReader.Read())
					{
						Dictionary<string, string> oRow = new Dictionary<string, string>();
						for (int i = 0; i < objReader.FieldCount; i++)
						{
							// Every value comes back as a string: NULL becomes the empty string,
							// and a DateTime is formatted to the seeded text form. Other values
							// use the invariant culture, so a quantity of 2.5 reads as 2.5 in
							// every locale.
							object o = objReader.IsDBNull(i) ? "" : objReader.GetValue(i);
							oRow[objReader.GetName(i)] = o is DateTime ? ((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss")
								: Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
						}
						oRows.Add(oRow);
					}
				}
			}
			return oRows;
		}
	}
}
