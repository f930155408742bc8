/*
 * Defines an in-memory DataTable named "Companies" with eight string columns of company details.
 * Each column's caption comes from VLoc.Get on its name, and each has its own maximum length and a
 * nullability flag taken from whether it is required.
 */
using System;
using System.Data;

using VFramework;

namespace Sklad.Data
{
    public class VSimpleCompaniesTable : DataTable
    {
        public VSimpleCompaniesTable()
            : base("Companies")
        {
            Columns.Add(CreateColumn("Name", typeof(string), true, 50));
            Columns.Add(CreateColumn("Address", typeof(string), true, 255));
            Columns.Add(CreateColumn("Phone", typeof(string), false, 25));
            Columns.Add(CreateColumn("E-mail", typeof(string), false, 50));
            Columns.Add(CreateColumn("UIC", typeof(string), true, 50));
            Columns.Add(CreateColumn("Tax Number", typeof(string), false, 50));
            Columns.Add(CreateColumn("Administrator", typeof(string), true, 50));
            Columns.Add(CreateColumn("Note", typeof(string), false, 255));
        }

        /// <summary>
        /// The required flag is inverted into AllowDBNull, so a required column rejects DBNull.
        /// Callers can still change AllowDBNull later, as the add-company dialog does for Address,
        /// UIC and Administrator.
        /// </summary>
        private static DataColumn CreateColumn(string name, Type dataType, bool required, int maxLength)
        {
            return new DataColumn(name, dataType) { Caption = VLoc.Get(name), AllowDBNull = !required, MaxLength = maxLength };
        }
    }
}
