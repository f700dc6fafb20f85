/*
 * Carries one STKRTBM row: an item number, a warehouse code, three user-defined text columns and a
 * decimal quantity, each exposed through a plain get/set property tagged with its table and
 * column. String fields start empty and the quantity starts at zero, so a new instance reads as an
 * empty row with zero stock until values are assigned.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Stock (STKRTBM)
	/// </summary>
	public class STKRTBMEntity : EntityObject
	{
		private string _ITEM_NO = "";
		private string _WH_CODE = "";
		/// <summary>
		/// Only the 1, 3 and 4 user-defined text columns are mapped here; the same three names
		/// appear on the transfer line entity.
		/// </summary>
		private string _TRANS_UDFX1 = "";
		private string _TRANS_UDFX3 = "";
		private string _TRANS_UDFX4 = "";
		private decimal _STK_QTY = 0;

		/// <summary>
		/// (STKRTBM.ITEM_NO)
		/// </summary>
		[ AttributeMapping(TableName = "STKRTBM", ColumnName = "ITEM_NO") ]
		public string ITEM_NO
		{
			get { return _ITEM_NO; }
			set { _ITEM_NO = value; }
		}

		/// <summary>
		/// (STKRTBM.WH_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "STKRTBM", ColumnName = "WH_CODE") ]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
		}

		/// <summary>
		/// (STKRTBM.TRANS_UDFX1)
		/// </summary>
		[ AttributeMapping(TableName = "STKRTBM", ColumnName = "TRANS_UDFX1") ]
		public string TRANS_UDFX1
		{
			get { return _TRANS_UDFX1; }
			set { _TRANS_UDFX1 = value; }
		}

		/// <summary>
		/// (STKRTBM.TRANS_UDFX3)
		/// </summary>
		[ AttributeMapping(TableName = "STKRTBM", ColumnName = "TRANS_UDFX3") ]
		public string TRANS_UDFX3
		{
			get { return _TRANS_UDFX3; }
			set { _TRANS_UDFX3 = value; }
		}

		/// <summary>
		/// (STKRTBM.TRANS_UDFX4)
		/// </summary>
		[ AttributeMapping(TableName = "STKRTBM", ColumnName = "TRANS_UDFX4") ]
		public string TRANS_UDFX4
		{
			get { return _TRANS_UDFX4; }
			set { _TRANS_UDFX4 = value; }
		}

		/// <summary>
		/// (STKRTBM.STK_QTY)
		/// </summary>
		[ AttributeMapping(TableName = "STKRTBM", ColumnName = "STK_QTY") ]
		public decimal STK_QTY
		{
			get { return _STK_QTY; }
			set { _STK_QTY = value; }
		}
	}
}
