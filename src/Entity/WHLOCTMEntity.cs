/*
 * Pairs a warehouse code with a location code, each mapped to its WHLOCTM column and starting as
 * an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Warehouse location (WHLOCTM)
	/// </summary>
	public class WHLOCTMEntity : EntityObject
	{
		/// <summary>
		/// WH_CODE shares its column name with the stock and header entities.
		/// </summary>
		private string _WH_CODE = "";
		private string _LOC_CODE = "";

		/// <summary>
		/// (WHLOCTM.WH_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "WHLOCTM", ColumnName = "WH_CODE") ]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
		}

		/// <summary>
		/// (WHLOCTM.LOC_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "WHLOCTM", ColumnName = "LOC_CODE") ]
		public string LOC_CODE
		{
			get { return _LOC_CODE; }
			set { _LOC_CODE = value; }
		}
	}
}
