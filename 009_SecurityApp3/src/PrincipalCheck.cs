/*
 * Sets the app domain's principal policy so the thread principal reflects the Windows user, then
 * demands local Users membership and prints a confirmation, or catches the resulting security
 * exception and prints a failure notice; the policy must be set before the demand runs.
 */
using System;

namespace SecurityApp3
{
	class PrincipalCheck
	{
		static void Main(string[] args)
		{
            //※ドメイン内セキュリティのプリンシパル認証でWindowsPrincipalを使用するよう
            //　にポリシーを設定 
            AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
            try
            {
                ShowMessage();
            }
            catch(System.Security.SecurityException ex)
            {
                Console.WriteLine("セキュリティ例外の発生（" + ex.Message + ")" );
                Console.WriteLine("現在のプリンシパルがローカル Users グループに必要です。");
            }

        }

        /// <summary>
        /// Demands the local Users role of the current principal before stating the membership.
        /// </summary>
        static void ShowMessage()
        {
            // A null name matches any user, so only the role is checked; failure throws before
            // either confirmation line prints.
            new System.Security.Permissions.PrincipalPermission(null, @"BUILTIN\Users").Demand();
            Console.WriteLine("現在のプリンシパルはローカルにログインされました");
            Console.WriteLine("（ローカル Users グループのメンバーです）。");
        }
	}
}
