using VFramework;
using Modules;

namespace Statistics {
	public class VStatistics : VModule {
		public override string ModuleName {
			get {
				return VLocalizer.GetString("Statistics");
			}
		}

		/// <summary>
		/// Each call makes a new statistics form.
		/// </summary>
		protected override ModuleForm CreateForm() {
			return new frmStatistics();
		}
	}
}
