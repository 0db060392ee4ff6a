/// <summary>
/// Holds the two decoding tree roots one compressed block uses: one for literal/length symbols and
/// one for distances.
/// </summary>
internal sealed class HuffmanTrees
{
    internal HuffmanNode LiteralRoot;
    internal HuffmanNode DistanceRoot;
}
