namespace Manager.Enums
{
    /// <summary>
    /// How the SFTP fetch logs in to the server: with the user's password or with a private key
    /// file (FenritorSFTPViewModel.AllAuthTypes, SelectedAuthType).
    /// </summary>
    public enum FenritorSFTPAuthType
    {
        Password,
        PrivateKey
    }
}
