namespace KernelModel.KernelObjects
{
    /// <summary>
    /// Texts of the errors that Groups logs before it throws.
    /// </summary>
    internal static class Messages
    {
        public const string CantFindGroup = "The group {0} does not exist";
        public const string CantFindGroupIndex = "There is no group at index {0}";
    }
}
