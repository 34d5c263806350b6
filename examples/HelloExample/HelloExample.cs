using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;

namespace Dorbevel.ProfessionalCSharp
{
  // The host publishes Hello over a loopback TCP channel; the client calls it through a proxy.
  class HelloExample
  {
    static void Main(string[] args)
    {
      ChannelServices.RegisterChannel(new TcpChannel(8086), false);
      Hello hello = new Hello();
      RemotingServices.Marshal(hello, "Hi");

      Hello obj = (Hello) Activator.GetObject(typeof(Hello), "tcp://localhost:8086/Hi");
      Console.WriteLine(obj.Greeting(args[0]));
      ILease lease = (ILease) obj.GetLifetimeService();
      Console.WriteLine("InitialLeaseTime = " + lease.InitialLeaseTime);
      Console.WriteLine("RenewOnCallTime = " + lease.RenewOnCallTime);

      // Unpublished and collected here, Hello's destructor writes while the console is still open.
      RemotingServices.Disconnect(hello);
      hello = null;
      GC.Collect();
      GC.WaitForPendingFinalizers();
    }
  }
}
