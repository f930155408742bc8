/*
 * Collects a new company's details by editing one fresh row of a companies table in a row dialog,
 * then turns that row into a VAddCompanyRequest. Before each row is made, the caller decides
 * whether Address, UIC and Administrator are required. On OK, the name is checked with the
 * subclass's CompanyExists, and a new name is passed to the subclass's AddCompany and returned.
 * Cancel or a duplicate name returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;

using VFramework;
using VFramework.Dialogs;
using VFramework.Database;

using Sklad.Network;

namespace Sklad.Forms
{
    public abstract class VAddCompanyDialog
    {
        /// <summary>
        /// The schema is built once and shared by every Show call; each call takes a new detached
        /// row from it.
        /// </summary>
        private Sklad.Data.VSimpleCompaniesTable m_SimpleCompaniesTable;
        protected abstract bool CompanyExists(string companyName);
        protected abstract void AddCompany(VAddCompanyRequest companyRequest);

        public VAddCompanyDialog()
        {
            m_SimpleCompaniesTable = new Data.VSimpleCompaniesTable();
        }

        public VAddCompanyRequest Show(string initialCompanyName, bool fullInfoRequired, bool showCancelButton)
        {
            return Show(VLoc.Get("Add Company"), initialCompanyName, fullInfoRequired, showCancelButton);
        }

        public VAddCompanyRequest Show(string dialogTitle, string initialCompanyName, bool fullInfoRequired, bool showCancelButton)
        {
            // These columns are reset on every call because the table is shared, so a previous
            // call's fullInfoRequired does not carry over. Name stays required, and Phone, E-mail,
            // Tax Number and Note stay nullable.
            m_SimpleCompaniesTable.Columns["Address"].AllowDBNull = !fullInfoRequired;
            m_SimpleCompaniesTable.Columns["UIC"].AllowDBNull = !fullInfoRequired;
            m_SimpleCompaniesTable.Columns["Administrator"].AllowDBNull = !fullInfoRequired;

            DataRow dataRow = m_SimpleCompaniesTable.NewRow();
            // Index 0 is the Name column, since it is the first one the table adds.
            dataRow[0] = initialCompanyName;

            VDataRowDialog dialog = CreateRowDialog(dataRow, showCancelButton);
            dialog.Title = dialogTitle;
            if (dialog.ShowDialog() != DialogResult.OK)
                return null;
            string companyName = (string)dataRow["Name"];

            // The duplicate check runs only after the dialog closes; on a match an error is shown
            // and AddCompany is not called.
            if (CompanyExists(companyName))
            {
                VMessageBox.ShowError(VLoc.Get("A company with the specified name already exists!"));
                return null;
            }

            VAddCompanyRequest request = CreateAddCompanyRequest(dataRow);
            AddCompany(request);
            return request;
        }

        protected virtual VDataRowDialog CreateRowDialog(DataRow dataRow, bool showCancelButton)
        {
            return new VDataRowDialog(dataRow) { ShowCancelButton = showCancelButton };
        }

        /// <summary>
        /// Optional columns are copied into the request's fields with VDataHelpers.TryGetValue, and
        /// only Name is read directly.
        /// </summary>
        private VAddCompanyRequest CreateAddCompanyRequest(DataRow dataRow)
        {
            VAddCompanyRequest request = new VAddCompanyRequest((string)dataRow["Name"]);

            VDataHelpers.TryGetValue<string>(dataRow, "Address", out request.Address);
            VDataHelpers.TryGetValue<string>(dataRow, "Phone", out request.Phone);
            VDataHelpers.TryGetValue<string>(dataRow, "E-mail", out request.Email);
            VDataHelpers.TryGetValue<string>(dataRow, "UIC", out request.UIC);
            VDataHelpers.TryGetValue<string>(dataRow, "Tax Number", out request.TaxNumber);
            VDataHelpers.TryGetValue<string>(dataRow, "Note", out request.Note);

            string admin;
            VDataHelpers.TryGetValue<string>(dataRow, "Administrator", out admin);
            // The Administrator text is split at its first space, so "A B C" gives first name "A"
            // and last name "B C". A single word becomes the first name with an empty last name.
            // Empty or missing text leaves both names unset.
            if (!string.IsNullOrEmpty(admin))
            {
                int spaceIndex = admin.IndexOf(' ');
                if (spaceIndex != -1)
                {
                    request.AdminFirstName = admin.Substring(0, spaceIndex);
                    request.AdminLastName = admin.Substring(spaceIndex + 1);
                }
                else
                {
                    request.AdminFirstName = admin;
                    request.AdminLastName = String.Empty;
                }
            }

            return request;
        }
    }
}
