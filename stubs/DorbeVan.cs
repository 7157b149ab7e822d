// A plain stand-in for the DorbeVan ad service: it shows no ad, it only prints where the banner
// would be.
using System;

public static class DorbeVan
{
	public enum TeldetixAdPostion { Top, Bottom }

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		Console.WriteLine ("ad banner: " + position);
	}
}
