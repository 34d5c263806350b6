/*
 * Provides a by-reference remoting object that logs construction, finalization and each greeting
 * call to the console, and sets its own lease lifetime.
 */
using System;
using System.Runtime.Remoting.Lifetime;

namespace Dorbevel.ProfessionalCSharp
{
  public class Hello : MarshalByRefObject
  {
    public Hello() => Console.WriteLine("コンストラクタが呼び出されました。");

    ~Hello()
    {
      Console.WriteLine("デストラクタが呼び出されました。");
    }

    public string Greeting(string name)
    {
      Console.WriteLine("Greeting が呼び出されました。");
      return "Hello, " + name;
    }

    // リースのタイムアウトとRenewOnCall時間の設定
    public override object InitializeLifetimeService()
    {
      ILease lease = (ILease) base.InitializeLifetimeService();
      // ここで最初のリース時間とRenewOnCall時間を定義
      lease.InitialLeaseTime = TimeSpan.FromMinutes(10);
      // Each call resets the remaining lease to at least 40 seconds.
      lease.RenewOnCallTime = TimeSpan.FromSeconds(40);
      return lease;
    }
  }
}
