using VFramework;

namespace Sklad.Modules
{
    /// <summary>
    /// Statistikos grafikų modulis.
    /// </summary>
    public class VStatistics : VModule
    {
        /// <summary>
        /// Grąžina Modulio vardą.
        /// </summary>
        public override string ModuleName
        {
            // The module name comes from VLoc, so it follows the current localization.
            get { return VLoc.Get("Statistics"); }
        }

        /// <summary>
        /// Inicializuoja naują modulio langą (forma).
        /// </summary>
        /// <returns>Naują formą.</returns>
        protected override ModuleForm CreateForm()
        {
            // Each call creates a new statistics form.
            return new frmStatistics();
        }
    }
}
