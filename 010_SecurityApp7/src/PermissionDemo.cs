using System;
using System.Security;
using System.Security.Permissions;
using System.IO;
namespace SecurityApp7
{
    class PermissionDemo
    {
        static void Main(string[] args)
        {

            FileIOPermission ip = new FileIOPermission(FileIOPermissionAccess.Write,
                "c:\\audit.txt");


            // The Deny holds until RevertDeny; any demand for this file's write access that walks
            // past this frame fails.
            ip.Deny();


            //  Saveメソッドを呼び出して、監査ファイル「audit.txt」を
            //  書き込み権限で開く
            AuditClass.Save("何らかの監査データ");
            CodeAccessPermission.RevertDeny();
        }
    }

    //  監査用クラス

    class AuditClass
    {
        //  publicメソッド（Save）
        public static void Save(String value)
        {
            try
            {
                //  c:\audit.txtへの書き込み権限を表すPermissionオブジェクトを作成
                FileIOPermission ip = new FileIOPermission(FileIOPermissionAccess.Write,
                    "c:\\audit.txt");
                // Assert stops the stack walk at this frame, so the Deny set in Main's
                // frame is not reached when FileStream demands write access; this only succeeds if
                // this assembly itself holds the permission.
                ip.Assert();
                //  権限付きで監査ファイルを開く処理
                //  FileIOPermissionAccess.Write（書き込み権限）CodeAccessPermission.RevertAssert()メソッドで取り消されている
                FileStream fs = new FileStream("c:\\audit.txt",
                    FileMode.Append, FileAccess.Write);
                // Removes the Assert right after the open, so later calls in this frame are again
                // checked against callers.
                CodeAccessPermission.RevertAssert();
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(value);
                sw.Close();
                System.Console.WriteLine("監査ファイルにデータを書き込みました。");
            }
            catch
            {
                // Any exception, including a SecurityException from the demand, lands here.
                System.Console.WriteLine("監査ファイルへのデータの書き込みに失敗しました。");
            }
        }
    }
}
