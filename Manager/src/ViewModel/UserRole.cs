namespace Manager.ViewModel
{
    /// <summary>
    /// User levels as the service stores them (User.Level; 4 is the administrator): each level has the rights of those
    /// below it (MainViewModel.SetUserLevel).
    /// </summary>
    public enum UserRole
    {
        Status = 1,
        Operator = 2,
        Manager = 3,
        Administrator = 4
    }
}
