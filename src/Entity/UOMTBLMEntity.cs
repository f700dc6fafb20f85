using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Unit of measure (UOMTBLM)
	/// </summary>
	public class UOMTBLMEntity : EntityObject
	{
		private string _UOM_CODE = "";

		/// <summary>
		/// (UOMTBLM.UOM_CODE)
		/// </summary>
		[ AttributeMapping(TableName = "UOMTBLM", ColumnName = "UOM_CODE") ]
		public string UOM_CODE
		{
			get { return _UOM_CODE; }
			set { _UOM_CODE = value; }
		}
	}
}
