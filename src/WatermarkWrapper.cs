using AddWatermark;
using System.Runtime.CompilerServices;

namespace SampleCharacterMod
{
	// This is faux stolen from UnlockPortraits because I can't be bothered to write out a fix
	class WatermarkWrapper
	{
		/// <summary>
		/// NoInlining keeps the AddWatermark reference out of the caller's body, so that type is
		/// resolved only when this method is actually called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateWatermark()
		    => API.ActivateWatermark();
	}
}
