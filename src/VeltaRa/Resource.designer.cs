#pragma warning disable 1591

namespace VeltaRa {
	
	
	/// <summary>
	/// Class containing all the XML derived constants in the project (i.e. the global project namespace).
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "12.2.4.160")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
	}
}
