/*
 * Holds one TMRDTLM row as a flat set of properties, each tagged with the table and column it maps
 * to and each just reading or writing its own private field. TM_NO and REFX_NO share column names
 * with the header entity, ITEM_NO and UOM_CODE with the item entity, and the three TRANS_UDFX
 * columns with the stock entity. String fields start empty, numbers start at zero and the two
 * DateTime fields start at DateTime.MinValue, so a fresh instance returns no null until a caller
 * assigns one.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Internal transfer line (TMRDTLM)
	/// </summary>
	public class TMRDTLMEntity : EntityObject
	{
		private string _TM_NO = "";
		/// <summary>
		/// The line's date is kept as a string, unlike the header's TRANS_DATE which is a DateTime,
		/// so these properties do no conversion between the two.
		/// </summary>
		private string _TM_DT = "";
		/// <summary>
		/// Starts at 0, so a line whose SERIAL_NO was never assigned reads as 0.
		/// </summary>
		private int _SERIAL_NO = 0;
		private string _ITEM_NO = "";
		private string _UOM_CODE = "";
		private string _TRANS_UDFX1 = "";
		/// <summary>
		/// Declared as a string like the TRANS_UDFX columns around it; the stock entity has no
		/// column of this name.
		/// </summary>
		private string _TRANS_UDFN1 = "";
		private string _TRANS_UDFX3 = "";
		private string _TRANS_UDFX4 = "";
		/// <summary>
		/// Quantity is a decimal starting at 0, so an unset line carries zero quantity; the setter
		/// makes no sign or range check.
		/// </summary>
		private decimal _TRANS_QTY = 0;
		private string _REFX_NO = "";
		private string _TRANS_RMK = "";
		/// <summary>
		/// Without an initializer this DateTime starts at DateTime.MinValue, not the current time;
		/// the same holds for _ZCHG_DATE below.
		/// </summary>
		private DateTime _ZADD_DATE;
		/// <summary>
		/// The add and change user fields start empty and are only filled by whoever assigns them;
		/// nothing in this class stamps them.
		/// </summary>
		private string _ZADD_USER = "";
		private DateTime _ZCHG_DATE;
		private string _ZCHG_USER = "";
		/// <summary>
		/// Six string security code columns and an int right column follow, all passed through
		/// unchanged by their properties.
		/// </summary>
		private string _ZSECURITY_CODE1 = "";
		private string _ZSECURITY_CODE2 = "";
		private string _ZSECURITY_CODE3 = "";
		private string _ZSECURITY_CODE4 = "";
		private string _ZSECURITY_CODE5 = "";
		private string _ZSECURITY_CODE6 = "";
		/// <summary>
		/// Starts at 0, so an instance whose ZSECURITY_RIGHT was never assigned reads as 0.
		/// </summary>
		private int _ZSECURITY_RIGHT = 0;

		/// <summary>
		/// (TMRDTLM.TM_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TM_NO") ]
		public string TM_NO
		{
			get { return _TM_NO; }
			// Same column name as TM_NO on the header entity; the setter stores the value as
			// given, with no trimming or validation.
			set { _TM_NO = value; }
		}

		/// <summary>
		/// (TMRDTLM.TM_DT)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TM_DT") ]
		public string TM_DT
		{
			get { return _TM_DT; }
			set { _TM_DT = value; }
		}

		/// <summary>
		/// (TMRDTLM.SERIAL_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "SERIAL_NO") ]
		public int SERIAL_NO
		{
			get { return _SERIAL_NO; }
			set { _SERIAL_NO = value; }
		}

		/// <summary>
		/// (TMRDTLM.ITEM_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ITEM_NO") ]
		public string ITEM_NO
		{
			get { return _ITEM_NO; }
			set { _ITEM_NO = value; }
		}

		/// <summary>
		/// (TMRDTLM.UOM_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "UOM_CODE") ]
		public string UOM_CODE
		{
			get { return _UOM_CODE; }
			set { _UOM_CODE = value; }
		}

		/// <summary>
		/// (TMRDTLM.TRANS_UDFX1)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TRANS_UDFX1") ]
		public string TRANS_UDFX1
		{
			get { return _TRANS_UDFX1; }
			set { _TRANS_UDFX1 = value; }
		}

		/// <summary>
		/// (TMRDTLM.TRANS_UDFN1)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TRANS_UDFN1") ]
		public string TRANS_UDFN1
		{
			get { return _TRANS_UDFN1; }
			set { _TRANS_UDFN1 = value; }
		}

		/// <summary>
		/// (TMRDTLM.TRANS_UDFX3)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TRANS_UDFX3") ]
		public string TRANS_UDFX3
		{
			get { return _TRANS_UDFX3; }
			set { _TRANS_UDFX3 = value; }
		}

		/// <summary>
		/// (TMRDTLM.TRANS_UDFX4)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TRANS_UDFX4") ]
		public string TRANS_UDFX4
		{
			get { return _TRANS_UDFX4; }
			set { _TRANS_UDFX4 = value; }
		}

		/// <summary>
		/// (TMRDTLM.TRANS_QTY)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TRANS_QTY") ]
		public decimal TRANS_QTY
		{
			get { return _TRANS_QTY; }
			set { _TRANS_QTY = value; }
		}

		/// <summary>
		/// (TMRDTLM.REFX_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "REFX_NO") ]
		public string REFX_NO
		{
			get { return _REFX_NO; }
			set { _REFX_NO = value; }
		}

		/// <summary>
		/// (TMRDTLM.TRANS_RMK)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TRANS_RMK") ]
		public string TRANS_RMK
		{
			get { return _TRANS_RMK; }
			set { _TRANS_RMK = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZADD_DATE)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZADD_DATE") ]
		public DateTime ZADD_DATE
		{
			// Returns DateTime.MinValue until assigned, since the field has no initializer.
			get { return _ZADD_DATE; }
			set { _ZADD_DATE = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZADD_USER)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZADD_USER") ]
		public string ZADD_USER
		{
			get { return _ZADD_USER; }
			set { _ZADD_USER = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZCHG_DATE)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZCHG_DATE") ]
		public DateTime ZCHG_DATE
		{
			// Like ZADD_DATE, reads DateTime.MinValue until a value is set.
			get { return _ZCHG_DATE; }
			set { _ZCHG_DATE = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZCHG_USER)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZCHG_USER") ]
		public string ZCHG_USER
		{
			get { return _ZCHG_USER; }
			set { _ZCHG_USER = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_CODE1)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_CODE1") ]
		public string ZSECURITY_CODE1
		{
			get { return _ZSECURITY_CODE1; }
			set { _ZSECURITY_CODE1 = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_CODE2)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_CODE2") ]
		public string ZSECURITY_CODE2
		{
			get { return _ZSECURITY_CODE2; }
			set { _ZSECURITY_CODE2 = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_CODE3)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_CODE3") ]
		public string ZSECURITY_CODE3
		{
			get { return _ZSECURITY_CODE3; }
			set { _ZSECURITY_CODE3 = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_CODE4)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_CODE4") ]
		public string ZSECURITY_CODE4
		{
			get { return _ZSECURITY_CODE4; }
			set { _ZSECURITY_CODE4 = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_CODE5)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_CODE5") ]
		public string ZSECURITY_CODE5
		{
			get { return _ZSECURITY_CODE5; }
			set { _ZSECURITY_CODE5 = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_CODE6)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_CODE6") ]
		public string ZSECURITY_CODE6
		{
			get { return _ZSECURITY_CODE6; }
			set { _ZSECURITY_CODE6 = value; }
		}

		/// <summary>
		/// (TMRDTLM.ZSECURITY_RIGHT)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "ZSECURITY_RIGHT") ]
		public int ZSECURITY_RIGHT
		{
			get { return _ZSECURITY_RIGHT; }
			set { _ZSECURITY_RIGHT = value; }
		}
	}
}
