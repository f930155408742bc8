/*
 * Lists the two operation kinds, Delivery and Sale.
 */
namespace Sklad.Forms
{
    public enum OperationType
    {
        Delivery,
        Sale,
    }
}
