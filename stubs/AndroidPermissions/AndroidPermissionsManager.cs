// Stand-in for the Android runtime-permission helper (AndroidPermissionsManager /
// AndroidPermissionCallback) - not a device. A request is granted at once, and the permission
// reports granted from then on; as a device does, it keeps the grant (in a file beside the saves).
using System;
using System.IO;
using UnityEngine;

public class AndroidPermissionCallback
{
	internal readonly Action<string> onGranted;

	public AndroidPermissionCallback(Action<string> onGrantedCallback, Action<string> onDeniedCallback)
	{
		onGranted = onGrantedCallback;
	}
}

public static class AndroidPermissionsManager
{
	static string GrantFile { get { return Path.Combine(Application.persistentDataPath, "permissions.txt"); } }

	public static bool IsPermissionGranted(string permissionName)
	{
		return File.Exists(GrantFile) && Array.IndexOf(File.ReadAllLines(GrantFile), permissionName) >= 0;
	}

	public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
	{
		foreach (string permissionName in permissionNames)
		{
			File.AppendAllLines(GrantFile, new[] { permissionName });
			if (callback.onGranted != null)
				callback.onGranted(permissionName);
		}
	}
}
