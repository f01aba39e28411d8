/*
 * Base account type whose defaults report no account name and no hosting.
 */
namespace ZenriNex
{
    public class AccountManager
    {
        public virtual string AccountName
        {
            get { return null; }
        }
        public virtual bool IsHosted
        {
            get { return false; }
        }
    }
}
