/*
 * Lists seven response kinds with the same names as the request kinds.
 */
using System.Collections.Generic;

namespace Sklad.Network
{
    public enum EVSkladResponseType
    {
        AddCompany, Company, DataTable, List, Product, Operator, SaveOperation,
    }
}
