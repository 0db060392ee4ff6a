namespace Manager.ViewModel {
    /// <summary>
    ///     Used to alert other viewmodels that categoies data is loaded and ready
    /// </summary>
    internal class CategoriesReadyMessage {
    }
}
