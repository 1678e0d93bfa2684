// Stand-in for the Android runtime-permission helper (AndroidPermissionsManager /
// AndroidPermissionCallback) - not a device. A request is granted at once, and the permission
// reports granted from then on.
using System;
using System.Collections.Generic;

public class AndroidPermissionCallback
{
	internal readonly Action<string> onGranted;
	internal readonly Action<string> onDenied;

	public AndroidPermissionCallback(Action<string> onGrantedCallback, Action<string> onDeniedCallback)
	{
		onGranted = onGrantedCallback;
		onDenied = onDeniedCallback;
	}
}

public static class AndroidPermissionsManager
{
	static readonly HashSet<string> granted = new HashSet<string>();

	public static bool IsPermissionGranted(string permissionName)
	{
		return granted.Contains(permissionName);
	}

	public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
	{
		foreach (string permissionName in permissionNames)
		{
			granted.Add(permissionName);
			if (callback.onGranted != null)
				callback.onGranted(permissionName);
		}
	}
}
