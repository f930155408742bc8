/*
 * Lists the seven request kinds used by the Sklad network code.
 */
using System.Collections.Generic;

namespace Sklad.Network
{
    public enum EVSkladRequestType
    {
        AddCompany, Company, DataTable, List, Product, Operator, SaveOperation,
    }
}
