using UnityEngine;

public static class InhabitantViews
{
	public static void Register()
	{
	}
}
