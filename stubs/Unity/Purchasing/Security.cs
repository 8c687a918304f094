// Stand-in for the outside Unity IAP package's receipt-validation namespace
// (UnityEngine.Purchasing.Security), which is not available here. The game imports the namespace but
// calls nothing in it; this one type only makes the namespace exist.
namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : System.Exception { }
}
