/*
 * Registers the statistics module by giving it a localized name and a factory that creates its
 * chart form.
 */
using VFramework;

namespace Statistics {
	public class VStatistics : VModule {
		public override string ModuleName {
			get {
				return VLoc.Get("Statistics");
			}
		}

		protected override ModuleForm CreateForm() {
			return new frmStatistics();
		}
	}
}
