/*
 * Holds one TMRHDTM row: TM_NO, REFX_NO, TRANS_CODE, WH_CODE and WH_REFX as strings plus a
 * DateTime TRANS_DATE, each property tagged with its table and column. Strings start empty and the
 * date starts at DateTime.MinValue.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Internal transfer header (TMRHDTM)
	/// </summary>
	public class TMRHDTMEntity : EntityObject
	{
		/// <summary>
		/// TM_NO and REFX_NO share their column names with the transfer line entity.
		/// </summary>
		private string _TM_NO = "";
		private string _REFX_NO = "";
		private string _TRANS_CODE = "";
		/// <summary>
		/// No initializer, so this reads DateTime.MinValue until set; the line entity's TM_DT is a
		/// string instead.
		/// </summary>
		private DateTime _TRANS_DATE;
		/// <summary>
		/// WH_CODE also names a column on the stock and location entities.
		/// </summary>
		private string _WH_CODE = "";
		private string _WH_REFX = "";

		/// <summary>
		/// (TMRHDTM.TM_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRHDTM", ColumnName = "TM_NO") ]
		public string TM_NO
		{
			get { return _TM_NO; }
			set { _TM_NO = value; }
		}

		/// <summary>
		/// (TMRHDTM.REFX_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRHDTM", ColumnName = "REFX_NO") ]
		public string REFX_NO
		{
			get { return _REFX_NO; }
			set { _REFX_NO = value; }
		}

		/// <summary>
		/// (TMRHDTM.TRANS_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "TMRHDTM", ColumnName = "TRANS_CODE") ]
		public string TRANS_CODE
		{
			get { return _TRANS_CODE; }
			set { _TRANS_CODE = value; }
		}

		/// <summary>
		/// (TMRHDTM.TRANS_DATE)
		/// </summary>
		[ AttributeMapping(TableName = "TMRHDTM", ColumnName = "TRANS_DATE") ]
		public DateTime TRANS_DATE
		{
			get { return _TRANS_DATE; }
			set { _TRANS_DATE = value; }
		}

		/// <summary>
		/// (TMRHDTM.WH_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "TMRHDTM", ColumnName = "WH_CODE") ]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
		}

		/// <summary>
		/// (TMRHDTM.WH_REFX)
		/// </summary>
		[ AttributeMapping(TableName = "TMRHDTM", ColumnName = "WH_REFX") ]
		public string WH_REFX
		{
			get { return _WH_REFX; }
			set { _WH_REFX = value; }
		}
	}
}
