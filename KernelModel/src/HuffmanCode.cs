/// <summary>
/// A Huffman code with its bit length.
/// </summary>
internal struct HuffmanCode
{
    /// <summary>
    /// Length is how many low bits of Code form the pattern.
    /// </summary>
    public int Code;
    public int Length;
}
