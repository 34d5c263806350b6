/*
 * Builds a permission granting every file access kind on the drive root and one granting only read
 * on a folder beneath it, then prints whether the second is contained in the first.
 */
using System;
using System.Security.Permissions;
using System.Security;

class FileIOPermissionSubsetDemo
{
	static void Main(string[] args)
	{
		// AllAccess already includes Append, Read, Write and PathDiscovery, so this flag set
		// equals AllAccess alone.
		System.Security.CodeAccessPermission PermissionA = 
			new FileIOPermission(FileIOPermissionAccess.Append |
									FileIOPermissionAccess.Read|
									FileIOPermissionAccess.Write|
									FileIOPermissionAccess.PathDiscovery|
									FileIOPermissionAccess.AllAccess,
									@"c:\");
		System.Security.CodeAccessPermission PermissionB = 
			new FileIOPermission(FileIOPermissionAccess.Read , 
									@"c:\temp");
		// A directory path also covers its subfolders, so read on c:\temp falls within AllAccess
		// on c:\ and the subset branch runs.
		if(PermissionB.IsSubsetOf(PermissionA) == true)
			System.Console.WriteLine("PermissionB は PermissionA のサブセット");
		else
			System.Console.WriteLine("PermissionB は PermissionA のサブセットではない");
	}
}
