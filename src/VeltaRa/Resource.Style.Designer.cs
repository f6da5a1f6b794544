#pragma warning disable 1591

namespace VeltaRa {
	/// <summary>
	/// Auto-generated class to mirror resources that are API-dependent
	/// </summary>
	public partial class Resource {
		
		public partial class Style {
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
