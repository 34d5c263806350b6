// Stand-in for COM+ (System.EnterpriseServices), which Linux lacks: only what 008 uses. It keeps no
// transaction, so each update commits on its own and SetAbort undoes nothing.
namespace System.EnterpriseServices
{
    public class ServicedComponent
    {
    }

    public enum TransactionOption
    {
        Required
    }

    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionOption option)
        {
        }
    }

    public class AutoCompleteAttribute : Attribute
    {
    }

    public static class ContextUtil
    {
        public static void SetAbort()
        {
        }
    }
}
