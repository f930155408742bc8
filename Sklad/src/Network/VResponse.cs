/*
 * Defines the serializable response messages that answer the requests, and each one reports its
 * EVSkladResponseType through Type. Most have a parameterless constructor for a result and a
 * string constructor that passes an error to the VFramework base. VDataTableResponse stores a
 * table as XML bytes, either schema only or rows with inline schema, and remembers which one so
 * that GetTable uses the matching reader. VListResponse wraps an array of responses and exposes it
 * through IListSource. VProductResponse compares products by all of their fields.
 */
using System;
using System.Collections;
using System.ComponentModel;


namespace Sklad.Network
{
	[Serializable]
	public class VAddCompanyResponse : VSkladResponse
	{
		public VAddCompanyResponse() : base() { }

		public VAddCompanyResponse(string error) : base(error) { }

		public override EVSkladResponseType Type { get { return EVSkladResponseType.AddCompany; } }
	}

	[Serializable]
	public class VCompanyResponse : VSkladResponse
	{
		public string Address;
		public string Phone;
		public string Email;
		public string Website;
		public string TaxNumber;
		public string UIC;
		public string Bank;
		public string BIC;
		public string IBAN;
		public float DiscountPercent;
		public float TaxPercent;
		public string Note;

		private string m_Name;

		public VCompanyResponse() : base() { }

		public VCompanyResponse(string error) : base(error) { }

		public override EVSkladResponseType Type { get { return EVSkladResponseType.Company; } }

		/// <summary>
		/// ToString returns this same field, so a response with no name set gives null from
		/// ToString.
		/// </summary>
		public string Name { get { return m_Name; } set { m_Name = value; } }

		public override string ToString()
		{
			return m_Name;
		}
	}

	[Serializable]
	public class VDataTableResponse : VSkladResponse
	{
		private string m_TableName;
		private bool m_bSchemaOnly;
		private byte[] m_Data;

		public VDataTableResponse(System.Data.DataTable table, bool schemaOnly)
		{
			m_TableName = table.TableName;
			m_bSchemaOnly = schemaOnly;
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
				// With writeHierarchy false, only this table is written and related child tables
				// are left out; the schema-only branch writes columns but no rows.
				if (schemaOnly) table.WriteXmlSchema(stream, false);
				else table.WriteXml(stream, System.Data.XmlWriteMode.WriteSchema, false);
				m_Data = stream.ToArray();
			}
		}

		/// <summary>
		/// m_Data stays null here, so calling GetTable on an error response throws
		/// ArgumentNullException from the MemoryStream constructor.
		/// </summary>
		public VDataTableResponse(string error) : base(error)
		{
			m_TableName = null;
			m_bSchemaOnly = false;
			m_Data = null;
		}

		public override EVSkladResponseType Type { get { return EVSkladResponseType.DataTable; } }

		public System.Data.DataTable GetTable()
		{
			System.Data.DataTable table = new System.Data.DataTable(m_TableName);
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream(m_Data))
			{
				// The reader follows the flag set in the constructor; a schema-only response
				// yields a table with columns and zero rows.
				if (m_bSchemaOnly) table.ReadXmlSchema(stream);
				else table.ReadXml(stream);
			}
			return table;
		}
	}

	[Serializable]
	public class VListResponse : VSkladResponse, IListSource
	{
		private VSkladResponse[] m_Items;

		public VListResponse(VSkladResponse[] items)
		{
			m_Items = items;
		}

		/// <summary>
		/// m_Items is left null, so Count and the indexer throw NullReferenceException on an error
		/// response.
		/// </summary>
		public VListResponse(string error) : base(error) { }

		public override EVSkladResponseType Type { get { return EVSkladResponseType.List; } }

		public int Count { get { return m_Items.Length; } }

		public VSkladResponse this[int index] { get { return m_Items[index]; } }

		bool IListSource.ContainsListCollection
		{
			// False means GetList returns the items themselves rather than a list of lists.
			get { return false; }
		}

		IList IListSource.GetList()
		{
			// Arrays implement IList, so the array itself is returned: binders see the same
			// response instances, and the list has a fixed size.
			return m_Items;
		}
	}

	[Serializable]
	public class VOperatorResponse : VSkladResponse
	{
		public string Username;
		public string EmployeeId;

		public bool CanChangeDate;
		public bool CanChangePaymentType;
		public bool CanChangePrice;
		public bool CanEditOpenedDocuments;
		public bool CanSeeReports;

		public string Company;

		public VOperatorResponse(string username, string employeeId) : base()
		{
			Username = username;
			EmployeeId = employeeId;

			// Company starts as null and every Can* permission flag keeps its default of false
			// until the caller sets it.
			Company = null;
		}

		public VOperatorResponse(string error) : base(error)
		{
			Username = null;
			EmployeeId = null;

			Company = null;
		}

		public override EVSkladResponseType Type { get { return EVSkladResponseType.Operator; } }
	}

	[Serializable]
	public class VProductResponse : VSkladResponse
	{
		public string Barcode;
		public string Name;
		public float Quantity;
		public string Unit;
		public decimal DeliveryPrice;
		public decimal Price;

		public VProductResponse() : base() { }

		public VProductResponse(string error) : base(error) { }

		public override EVSkladResponseType Type { get { return EVSkladResponseType.Product; } }

		public override bool Equals(object obj)
		{
			VProductResponse product = obj as VProductResponse;
			if (product == null) return false;
			// All six fields must match; for example, two products with the same barcode and Price
			// 2.50 versus 2.60 are not equal. Quantity is a float compared with ==.
			return Barcode == product.Barcode && Name == product.Name && Quantity == product.Quantity && Unit == product.Unit && DeliveryPrice == product.DeliveryPrice && Price == product.Price;
		}

		public override int GetHashCode()
		{
			// Only Barcode is hashed, which keeps equal products on equal hashes because Equals
			// also requires the barcodes to match; a null Barcode hashes to 0.
			return Barcode == null ? 0 : Barcode.GetHashCode();
		}
	}

	[Serializable]
	public class VSaveOperationResponse : VSkladResponse
	{
		public VSaveOperationResponse() : base() { }

		public VSaveOperationResponse(string error) : base(error) { }

		public override EVSkladResponseType Type { get { return EVSkladResponseType.SaveOperation; } }
	}

	[Serializable]
	public abstract class VSkladResponse : VFramework.Network.VResponse<EVSkladResponseType>
	{
		/// <summary>
		/// The parameterless constructor is used for results and the string one for errors; both
		/// only forward to the VFramework base.
		/// </summary>
		public VSkladResponse() : base() { }
		public VSkladResponse(string error) : base(error) { }
	}
}
