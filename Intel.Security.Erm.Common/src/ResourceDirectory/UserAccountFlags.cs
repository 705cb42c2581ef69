namespace Intel.Security.Erm.Common.ResourceDirectory
{
    /// <summary>
    /// Flags of the userAccountControl attribute.
    /// </summary>
    [System.Flags]
    public enum UserAccountFlags
    {
        AccountIsDisabled = 0x0002
    }
}
