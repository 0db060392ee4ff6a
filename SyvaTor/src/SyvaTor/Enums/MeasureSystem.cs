namespace SyvaTor.Enums
{
    /// <summary>
    /// Unit system of the engine's options (Options.MeasureSystem).
    /// </summary>
    public enum MeasureSystem : short
    {
        Metric = 0,
        Imperial = 1,
    }
}
