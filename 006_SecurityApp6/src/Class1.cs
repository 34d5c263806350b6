/*
 * Denies all file access under c:\ around one method call, then revokes the denial.
 */
using System.Security;
using System.Security.Permissions;
namespace SecurityApp6
{
	class Class1
	{
		static void Main(string[] args)
		{
			FileIOPermission FilePermission = new FileIOPermission(
				FileIOPermissionAccess.AllAccess , "c:\\");
			FilePermission.Deny();
			// The file demand inside fails under the denial and is caught within Method.
			UntrustworthyClass.Method();
			CodeAccessPermission.RevertDeny();
		}
	}
}
