/*
 * Carries an item's number, two name columns and a unit code as strings, each property tagged with
 * the PARTBLM table and column it maps to. Each backing field starts empty, so an unset value
 * reads as an empty string rather than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Item (PARTBLM)
	/// </summary>
	public class PARTBLMEntity : EntityObject
	{
		private string _ITEM_NO = "";
		private string _ITEM_NAME01 = "";
		private string _ITEM_NAME02 = "";
		/// <summary>
		/// Same column name as UOM_CODE on the transfer line entity in this namespace.
		/// </summary>
		private string _UOM_CODE = "";

		/// <summary>
		/// (PARTBLM.ITEM_NO)
		/// </summary>
		[ AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NO") ]
		public string ITEM_NO
		{
			get { return _ITEM_NO; }
			set { _ITEM_NO = value; }
		}

		/// <summary>
		/// (PARTBLM.ITEM_NAME01)
		/// </summary>
		[ AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME01") ]
		public string ITEM_NAME01
		{
			get { return _ITEM_NAME01; }
			set { _ITEM_NAME01 = value; }
		}

		/// <summary>
		/// (PARTBLM.ITEM_NAME02)
		/// </summary>
		[ AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME02") ]
		public string ITEM_NAME02
		{
			get { return _ITEM_NAME02; }
			set { _ITEM_NAME02 = value; }
		}

		/// <summary>
		/// (PARTBLM.UOM_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "PARTBLM", ColumnName = "UOM_CODE") ]
		public string UOM_CODE
		{
			get { return _UOM_CODE; }
			set { _UOM_CODE = value; }
		}
	}
}
