/*
 * Holds one transfer line as a property bag passed between the controller and model in this
 * namespace. Each mapped property carries an AttributeMapping naming either table TMRDTLM or
 * VARIABLE, while the status, activity, security and audit properties have no mapping. Every field
 * starts with a default, so a new instance can be used before any column is filled. The controller
 * passes an instance to the model, then reads DATA_STATUS_CODE and Exceptions to decide whether to
 * commit and whether to show the returned instance. PK_DATA is the one computed value, rebuilt
 * from TM_DT on each read.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Internal Transfer - Lines
	/// </summary>
	public class UID08032BE : EntityObject
	{
		/// <summary>
		/// Text fields start as empty strings rather than null, so an unset column reads back as ""
		/// and can be concatenated or compared without a null check.
		/// </summary>
		private string _TM_NO = "";
		private string _TM_DT = "";
		/// <summary>
		/// SERIAL_NO and the decimal quantities below start at 0, so a new instance reports 0 until
		/// the model or view sets them.
		/// </summary>
		private int _SERIAL_NO = 0;
		private string _TRANS_CODE = "";
		private string _ITEM_NO = "";
		private string _ITEM_NAME01 = "";
		private string _UOM_CODE = "";
		private string _ITEM_NAME02 = "";
		private string _WH_CODE = "";
		private string _TRANS_UDFX1 = "";
		private decimal _STK_QTY = 0;
		private string _WH_REFX = "";
		private string _TRANS_UDFN1 = "";
		private decimal _STK_QTY_TO = 0;
		private string _TRANS_UDFX3 = "";
		private string _TRANS_UDFX4 = "";
		private decimal _TRANS_QTY = 0;
		private string _REFX_NO = "";
		private string _TRANS_RMK = "";
		/// <summary>
		/// With no initializer, TRANS_DATE reads as DateTime.MinValue until it is assigned.
		/// </summary>
		private DateTime _TRANS_DATE;
		/// <summary>
		/// A public list field, not a property. The controller treats an empty list as success and
		/// commits. It copies the list to the view whatever its count.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private string _DATA_ATVT_CODE = "";
		/// <summary>
		/// Starts as "Unproven". The controller shows a retrieved instance only when the model has
		/// changed this to "Verified", so an instance left at the default is not put into the view.
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";
		private string _ATVT_CODE = "";
		private string _P_DATA = "";
		/// <summary>
		/// Each entity gets its own Wxf instance, which the Wxf property returns until its setter
		/// replaces it.
		/// </summary>
		private Wxf _Wxf = new Wxf();
		private string _USECURITY_CODE1 = "";
		private string _USECURITY_CODE2 = "";
		private string _USECURITY_CODE3 = "";
		private string _USECURITY_CODE4 = "";
		private string _USECURITY_CODE5 = "";
		private string _USECURITY_CODE6 = "";
		/// <summary>
		/// The only numeric security field; it starts at 50 while the six codes start empty.
		/// </summary>
		private int _USECURITY_RIGHT = 50;
		private string _UZADD_DATE = "";
		private string _UZADD_USER = "";
		private string _UZCHG_DATE = "";
		private string _UZCHG_USER = "";

		/// <summary>
		/// (TMRDTLM.TM_NO)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TM_NO") ]
		public string TM_NO
		{
			// The controller overwrites TM_NO with the panel value saved under UID08032A key
			// XTM_NO before every retrieve.
			get { return _TM_NO; }
			set { _TM_NO = value; }
		}

		/// <summary>
		/// (TMRDTLM.TM_DT)
		/// </summary>
		[ AttributeMapping(TableName = "TMRDTLM", ColumnName = "TM_DT") ]
		public string TM_DT
		{
			// TM_DT is the only input to PK_DATA and the only field that the controller's PICKUP
			// event sets from decoded event options.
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
		/// (VARIABLE.TRANS_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "TRANS_CODE") ]
		public string TRANS_CODE
		{
			// Properties mapped to VARIABLE, like this one, are left out of the controller's
			// any-column lookup key list, which names only the ten string TMRDTLM columns.
			get { return _TRANS_CODE; }
			set { _TRANS_CODE = value; }
		}

		/// <summary>
		/// (VARIABLE.TRANS_DATE)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "TRANS_DATE") ]
		public DateTime TRANS_DATE
		{
			get { return _TRANS_DATE; }
			set { _TRANS_DATE = value; }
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
		/// (VARIABLE.ITEM_NAME01)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01") ]
		public string ITEM_NAME01
		{
			get { return _ITEM_NAME01; }
			set { _ITEM_NAME01 = value; }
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
		/// (VARIABLE.ITEM_NAME02)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02") ]
		public string ITEM_NAME02
		{
			get { return _ITEM_NAME02; }
			set { _ITEM_NAME02 = value; }
		}

		/// <summary>
		/// (VARIABLE.WH_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "WH_CODE") ]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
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
		/// (VARIABLE.STK_QTY)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "STK_QTY") ]
		public decimal STK_QTY
		{
			get { return _STK_QTY; }
			set { _STK_QTY = value; }
		}

		/// <summary>
		/// (VARIABLE.WH_REFX)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "WH_REFX") ]
		public string WH_REFX
		{
			get { return _WH_REFX; }
			set { _WH_REFX = value; }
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
		/// (VARIABLE.STK_QTY_TO)
		/// </summary>
		[ AttributeMapping(TableName = "VARIABLE", ColumnName = "STK_QTY_TO") ]
		public decimal STK_QTY_TO
		{
			get { return _STK_QTY_TO; }
			set { _STK_QTY_TO = value; }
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
			// TRANS_QTY, like SERIAL_NO, is a TMRDTLM column that is not a string, so it is not in
			// the controller's any-column lookup list.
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
		/// UDEF column for Entity
		/// </summary>
		public string DATA_STATUS_CODE
		{
			// Not mapped to any column. The model sets it, and after a retrieve the controller
			// compares it with "Verified".
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}

		/// <summary>
		/// UDEF column for Entity
		/// </summary>
		public string DATA_ATVT_CODE
		{
			get { return _DATA_ATVT_CODE; }
			set { _DATA_ATVT_CODE = value; }
		}

		/// <summary>
		/// UDEF column for Entity
		/// </summary>
		public string ATVT_CODE
		{
			get { return _ATVT_CODE; }
			set { _ATVT_CODE = value; }
		}

		/// <summary>
		/// UDEF column for Entity
		/// </summary>
		public string P_DATA
		{
			get { return _P_DATA; }
			set { _P_DATA = value; }
		}

		/// <summary>
		/// UDEF column for Entity
		/// </summary>
		public Wxf Wxf
		{
			get { return _Wxf; }
			set { _Wxf = value; }
		}

		/// <summary>
		/// UDEF column for Entity
		/// </summary>
		public string PK_DATA
		{
			// Recomputed on each read by Base64-encoding the text "TM_DT=" plus TM_DT; for TM_DT
			// "X1" the encoded input is "TM_DT=X1". This key=value shape matches what the
			// controller's PICKUP branch splits on '=' after Base64 decoding.
			get { return Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("TM_DT=" + TM_DT); }
		}

		/// <summary>
		/// The six security codes and USECURITY_RIGHT carry no AttributeMapping, so the attributes
		/// give them no table or column.
		/// </summary>
		public string USECURITY_CODE1
		{
			get { return _USECURITY_CODE1; }
			set { _USECURITY_CODE1 = value; }
		}

		public string USECURITY_CODE2
		{
			get { return _USECURITY_CODE2; }
			set { _USECURITY_CODE2 = value; }
		}

		public string USECURITY_CODE3
		{
			get { return _USECURITY_CODE3; }
			set { _USECURITY_CODE3 = value; }
		}

		public string USECURITY_CODE4
		{
			get { return _USECURITY_CODE4; }
			set { _USECURITY_CODE4 = value; }
		}

		public string USECURITY_CODE5
		{
			get { return _USECURITY_CODE5; }
			set { _USECURITY_CODE5 = value; }
		}

		public string USECURITY_CODE6
		{
			get { return _USECURITY_CODE6; }
			set { _USECURITY_CODE6 = value; }
		}

		public int USECURITY_RIGHT
		{
			get { return _USECURITY_RIGHT; }
			set { _USECURITY_RIGHT = value; }
		}

		/// <summary>
		/// Unlike TRANS_DATE, the audit dates are kept as strings, and the add and change pairs
		/// start empty.
		/// </summary>
		public string UZADD_DATE
		{
			get { return _UZADD_DATE; }
			set { _UZADD_DATE = value; }
		}

		public string UZADD_USER
		{
			get { return _UZADD_USER; }
			set { _UZADD_USER = value; }
		}

		public string UZCHG_DATE
		{
			get { return _UZCHG_DATE; }
			set { _UZCHG_DATE = value; }
		}

		public string UZCHG_USER
		{
			get { return _UZCHG_USER; }
			set { _UZCHG_USER = value; }
		}
	}
}
