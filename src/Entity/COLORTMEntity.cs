/*
 * Holds one colour code, mapped by attribute to COLORTM.COLOR_CODE; its field starts empty, so a
 * read before any set returns an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Colour (COLORTM)
	/// </summary>
	public class COLORTMEntity : EntityObject
	{
		private string _COLOR_CODE = "";

		/// <summary>
		/// (COLORTM.COLOR_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "COLORTM", ColumnName = "COLOR_CODE") ]
		public string COLOR_CODE
		{
			get { return _COLOR_CODE; }
			set { _COLOR_CODE = value; }
		}
	}
}
