/// <summary>
/// Node of a Huffman decoding tree.
/// </summary>
internal sealed class HuffmanNode
{
    /// <summary>
    /// Only a leaf's symbol is read; inner nodes branch on one bit.
    /// </summary>
    internal bool isLeaf;
    internal ushort symbol;
    internal HuffmanNode zeroChild;
    internal HuffmanNode oneChild;
}
