// Stand-in for VFramework, the maker's own framework, which can't be had: the program's database.
using System.Data;

namespace VFramework.Database
{
    /// <summary>
    /// Read from a data file (DataSet XML with its schema); each table is named by the localized
    /// text of its name.
    /// </summary>
    public class VLocalizableDatabase : DataSet
    {
        public VLocalizableDatabase(string fileName)
        {
            ReadXml(fileName, XmlReadMode.ReadSchema);
            foreach (DataTable table in Tables)
                table.TableName = VLoc.Get(table.TableName);
        }
    }
}
