/*
 * Builds the inspection module's form only after the user picks an inspection type in a modal
 * dialog, passing that type to the new inspection form.
 */
using System.Windows.Forms;
using VFramework;
using VFramework.Components;
using VFramework.Database;
namespace Sklad.Modules
{
    internal enum EVInspectionType
    {
        DeliveryPrices,
        SalePrices,
        ProductAvailability
    }
    public class VInspection : VModule
    {
        public VLocalizableDatabase Database;
        public override string ModuleName
        {
            get
            {
                return VLoc.Get("Inspections");
            }
        }
        protected override ModuleForm CreateForm()
        {
            using frmSelectType selectTypeDialog = new frmSelectType();
            // Any result other than OK, such as closing the dialog, yields null instead of a form.
            if (selectTypeDialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            else
            {
                return new frmInspection(selectTypeDialog.InspectionType);
            }
        }
    }
}
