/*
 * Defines the serializable request messages that the Sklad client builds, and each one reports a
 * fixed EVSkladRequestType through its Type override so the receiver can tell which kind it holds.
 * Most requests are plain public fields set in the constructor. VSaveOperationRequest is the
 * exception: it turns a DataTable into XML bytes when it is built, and GetTable rebuilds the table
 * from those bytes. Username sits on the shared VSkladRequest base and starts as null.
 */
using System;


namespace Sklad.Network
{
	[Serializable]
	public class VAddCompanyRequest : VSkladRequest
	{
		public string Name;
		public string Address;
		public string Phone;
		public string Email;
		public string UIC;
		public string TaxNumber;
		public string Note;
		public string AdminFirstName;
		public string AdminLastName;

		/// <summary>
		/// Only Name is set here; address, contact and admin fields stay null until the caller
		/// assigns them.
		/// </summary>
		public VAddCompanyRequest(string companyName)
		{
			this.Name = companyName;
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.AddCompany; } }
	}

	[Serializable]
	public class VCompanyRequest : VSkladRequest
	{
		public string Name;

		public VCompanyRequest(string name)
		{
			this.Name = name;
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.Company; } }
	}

	[Serializable]
	public class VDataTableRequest : VSkladRequest
	{
		public string TableName;
		public string Filter;
		public bool SchemaOnly;

		/// <summary>
		/// The parameter order (tableName, schemaOnly, filter) differs from the field order, so
		/// callers must pass the bool second.
		/// </summary>
		public VDataTableRequest(string tableName, bool schemaOnly, string filter)
		{
			TableName = tableName;
			Filter = filter;
			SchemaOnly = schemaOnly;
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.DataTable; } }
	}

	[Serializable]
	public class VListRequest : VSkladRequest
	{
		public string TableName;
		public string Filter;

		public VListRequest(string tableName, string filter)
		{
			TableName = tableName;
			Filter = filter;
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.List; } }
	}

	[Serializable]
	public class VOperatorRequest : VSkladRequest
	{
		public string Password;

		public VOperatorRequest(string username, string password)
		{
			// Of the shown requests, this is the only constructor that fills the inherited
			// Username.
			this.Username = username;
			this.Password = password;
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.Operator; } }
	}

	[Serializable]
	public class VProductRequest : VSkladRequest
	{
		public string Barcode;

		public VProductRequest(string barcode)
		{
			this.Barcode = barcode;
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.Product; } }
	}

	[Serializable]
	public class VSaveOperationRequest : VSkladRequest
	{
		public Forms.OperationType OperationType;
		public string DocumentName;
		public string PaymentType;
		public DateTime DateCreated;
		public DateTime DatePaid;
		public decimal Total;
		public decimal Paid;
		public string Note;

		public string Company;

		/// <summary>
		/// The table is kept as its name plus XML bytes instead of a DataTable reference; GetTable
		/// rebuilds it from these two fields.
		/// </summary>
		private string m_TableName;
		private byte[] m_Data;

		public VSaveOperationRequest(Forms.OperationType operationType, System.Data.DataTable table)
		{
			OperationType = operationType;
			m_TableName = table.TableName;
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
				// WriteSchema puts the schema inline with the rows, so ReadXml in GetTable can
				// recreate the columns and their types without a separate schema.
				table.WriteXml(stream, System.Data.XmlWriteMode.WriteSchema);
				m_Data = stream.ToArray();
			}
		}

		public override EVSkladRequestType Type { get { return EVSkladRequestType.SaveOperation; } }

		public System.Data.DataTable GetTable()
		{
			// Each call builds a new table from m_Data, so edits to a returned table never change
			// the stored bytes or later results.
			System.Data.DataTable table = new System.Data.DataTable(m_TableName);
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream(m_Data))
			{
				table.ReadXml(stream);
			}
			return table;
		}
	}

	[Serializable]
	public abstract class VSkladRequest : VFramework.Network.VRequest<EVSkladRequestType>
	{
		public string Username;

		public VSkladRequest()
		{
			Username = null;
		}
	}
}
