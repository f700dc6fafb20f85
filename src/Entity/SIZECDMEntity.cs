/*
 * Holds one size code mapped to SIZECDM.SIZE_CODE; its field starts empty, so a read before any
 * set returns an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Size (SIZECDM)
	/// </summary>
	public class SIZECDMEntity : EntityObject
	{
		private string _SIZE_CODE = "";

		/// <summary>
		/// (SIZECDM.SIZE_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "SIZECDM", ColumnName = "SIZE_CODE") ]
		public string SIZE_CODE
		{
			get { return _SIZE_CODE; }
			set { _SIZE_CODE = value; }
		}
	}
}
