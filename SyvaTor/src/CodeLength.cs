/// <summary>
/// Holds one symbol's Huffman code and its bit length; ReadDynamicCodes sets Length, then
/// AssignCodes is called.
/// </summary>
internal struct CodeLength
{
    public int Code;
    public int Length;
}
