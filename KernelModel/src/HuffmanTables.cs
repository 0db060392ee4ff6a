/// <summary>
/// Decoding trees for literals/lengths and distances.
/// </summary>
internal sealed class HuffmanTables
{
    /// <summary>
    /// This tree also decodes end-of-block and length symbols, not only literals.
    /// </summary>
    internal HuffmanNode literalTree;
    internal HuffmanNode distanceTree;
}
