/*
 * List of stored bind names and platform passwords, where the last entry counts as the latest
 * account.
 */
using System.Collections.Generic;

public class SyrimexAccount
{
    public string BindName = string.Empty;
    public string PlatformPwd = string.Empty;
}

public class SyrimexAccountRecord
{
    public List<SyrimexAccount> Accounts = new List<SyrimexAccount>();

    /// <summary>
    /// Returns null when the list is empty.
    /// </summary>
    public SyrimexAccount GetSyrimexLastAccount()
    {
        return Accounts.Count > 0 ? Accounts[Accounts.Count - 1] : null;
    }
}
