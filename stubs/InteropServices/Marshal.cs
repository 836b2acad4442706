// Stand-in for the COM release of System.Runtime.InteropServices.Marshal, compiled into the
// plug-in only where there is no COM (not Windows). The label application's stand-in hands out
// plain .NET objects, so there is nothing to release; null is refused as the real release does.
namespace System.Runtime.InteropServices
{
	internal static class Marshal
	{
		public static int ReleaseComObject(object o)
		{
			if (o == null)
				throw new ArgumentNullException("o");
			return 0;
		}
	}
}
