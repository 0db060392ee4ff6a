/// <summary>
/// Node of a binary decoding tree: inner nodes branch on a 0 or 1 bit through Zero and One, and
/// leaves carry the decoded symbol in Value.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort Value;
    internal HuffmanNode Zero;
    internal HuffmanNode One;
}
