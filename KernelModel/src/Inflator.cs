/*
 * Decompresses a bit stream made of blocks into an output stream, producing the decoded bytes in
 * chunks. Decompress loops over InflateDecoder.Read, which reads each block header through
 * BitReader. It then fills the caller's buffer with either raw stored bytes or Huffman-decoded
 * literals and back-references. Every produced byte is also appended to OutputWindow, a circular
 * history buffer, so that later length/distance pairs can copy from it. A back-reference longer
 * than the caller's remaining space is kept in pendingLength and pendingDistance and finished on
 * the next Read call, so decoding can stop and resume at any byte.
 */
using System;
using System.IO;

/// <summary>
/// Decompresses a deflate-like stream.
/// </summary>
internal sealed class Inflator
{
    public static void Decompress(Stream input, Stream output)
    {
        // Output goes out in chunks of at most this size, and the loop stops on the first Read
        // that returns 0, which happens after the last block is used up.
        byte[] buffer = new byte[81920];
        InflateDecoder decoder = new InflateDecoder(input);
        while (true)
        {
            int read = decoder.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                break;
            }
            output.Write(buffer, 0, read);
        }
    }

    public sealed class InflateDecoder
    {
        /// <summary>
        /// These values are compared against the 4-bit type field that ReadBlockHeader reads.
        /// </summary>
        private const int StoredBlockType = 3;
        private const int FixedBlockType = 13;
        private const int DynamicBlockType = 1;
        /// <summary>
        /// The 16-bit stored length read after byte alignment is XORed with this mask to get the
        /// byte count.
        /// </summary>
        private const int StoredLengthMask = 0x4AEE;
        private const int EndOfBlockSymbol = 256;
        private const int MaxLengthSymbol = 285;

        private BitReader bits;
        private HuffmanTables tables;
        private bool lastBlock;
        /// <summary>
        /// Bytes still to copy from the current stored block; each ReadBlock call lowers it.
        /// </summary>
        private int storedRemaining;
        private long blockStartPosition;
        private long blockEndPosition;
        private bool finished;
        /// <summary>
        /// Bytes of the current back-reference not yet copied because the caller's buffer filled;
        /// the next ReadBlock call resumes them first.
        /// </summary>
        private int pendingLength;
        private bool blockDone;
        /// <summary>
        /// History of the most recent 32769 output bytes, which CopyPending reads for
        /// back-references.
        /// </summary>
        private OutputWindow window = new OutputWindow(32769);
        /// <summary>
        /// A value of -1 means a header must be read before decoding, and Read resets it to -1
        /// whenever ReadBlock returns 0.
        /// </summary>
        private int blockType = -1;
        private int pendingDistance = -1;

        public InflateDecoder(Stream input)
        {
            bits = new BitReader(input);
        }

        /// <summary>
        /// Fills up to count bytes and crosses block boundaries as needed: a block that yields 0
        /// bytes counts as exhausted, and the next header is read. It returns less than count once
        /// the final block runs out, and 0 after that.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || finished)
            {
                return 0;
            }

            int total = 0;
            while (total < count)
            {
                while (blockType < 0 && !finished)
                {
                    // ReadBlockHeader returns false after the block flagged as last, and that ends
                    // decoding for good.
                    finished = !ReadBlockHeader();
                }
                if (finished)
                {
                    break;
                }

                int read = ReadBlock(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    // Zero bytes means the current block has nothing left, so the next pass of the
                    // outer loop reads a new header.
                    blockType = -1;
                }
            }
            return total;
        }

        /// <summary>
        /// Discards up to count decoded bytes in 1024-byte steps and returns false if output ends
        /// first. Skipped bytes still pass through the window, so later back-references stay
        /// correct.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }
            return count <= 0;
        }

        /// <summary>
        /// Decodes and discards everything left until Read returns 0.
        /// </summary>
        public void Finish()
        {
            byte[] buffer = new byte[1024];
            do
            {
            } while (Read(buffer, 0, 1024) > 0);
        }

        /// <summary>
        /// Reads the last-block flag (1 bit) and the type (4 bits), then sets up state for that
        /// type. It returns false without reading anything when the previous header had the last
        /// flag.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (lastBlock)
            {
                return false;
            }

            blockStartPosition = bits.Position;
            lastBlock = bits.ReadBits(1) > 0;
            blockType = bits.ReadBits(4);

            if (blockType == StoredBlockType)
            {
                // Stored data starts on a byte boundary. The 16-bit length read next then uses up
                // two whole bytes, which leaves the bit buffer empty so ReadBytes can read the
                // stream directly.
                bits.AlignToByte();
                int length = bits.ReadBits(16) ^ StoredLengthMask;
                storedRemaining = length;
                tables = null;
                blockDone = true;
            }
            else if (blockType == FixedBlockType)
            {
                storedRemaining = 0;
                tables = InflateTables.FixedTables;
                blockDone = false;
            }
            else if (blockType == DynamicBlockType)
            {
                HuffmanCode[] literalCodes;
                HuffmanCode[] distanceCodes;
                ReadDynamicCodes(bits, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                tables = InflateTables.BuildTables(literalCodes, distanceCodes);
                blockDone = false;
            }

            blockEndPosition = bits.Position;
            return true;
        }

        /// <summary>
        /// Returns the bytes written into buffer from the current block, or 0 when the block is
        /// exhausted. Stored blocks copy straight from the stream. Huffman blocks first finish any
        /// pending back-reference, then decode symbols until count reaches 0 or the end-of-block
        /// symbol appears.
        /// </summary>
        private int ReadBlock(byte[] buffer, int offset, int count)
        {
            int start = offset;

            if (blockType == StoredBlockType)
            {
                if (storedRemaining > 0)
                {
                    int length = Math.Min(count, storedRemaining);
                    length = bits.ReadBytes(buffer, offset, length);
                    window.WriteBytes(buffer, offset, length);
                    storedRemaining -= length;
                    count -= length;
                    offset += length;
                }
            }
            else if (!blockDone)
            {
                if (pendingLength > 0)
                {
                    CopyPending(buffer, ref offset, ref count);
                }

                if (count > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(bits, tables.literalTree);
                        // Once the end symbol is seen, blockDone stays true, so the next call
                        // writes nothing, returns 0 and causes a new header to be read.
                        blockDone = symbol == EndOfBlockSymbol;
                        if (blockDone)
                        {
                            break;
                        }

                        if (symbol < EndOfBlockSymbol)
                        {
                            buffer[offset++] = (byte)symbol;
                            window.WriteByte((byte)symbol);
                            count -= 1;
                            continue;
                        }

                        // A length symbol is followed in the stream by its extra length bits, then
                        // a distance symbol and its extra bits, in that order.
                        if (symbol <= MaxLengthSymbol)
                        {
                            int length = DecodeLength(bits, symbol);
                            int distance = DecodeDistance(bits, tables.distanceTree);
                            pendingDistance = distance;
                            pendingLength = length;
                            CopyPending(buffer, ref offset, ref count);
                        }
                    } while (count > 0);
                }
            }

            blockEndPosition = bits.Position;
            return offset - start;
        }

        /// <summary>
        /// Copies min(pendingLength, count) bytes from distance bytes back. The history fetch is
        /// capped at distance, so a longer length repeats the fetched bytes: distance 2 over "ab"
        /// with length 5 writes ab, ab, a, giving "ababa". Each chunk is also appended to the
        /// window.
        /// </summary>
        private void CopyPending(byte[] buffer, ref int offset, ref int count)
        {
            int length = Math.Min(pendingLength, count);
            byte[] history = window.ReadHistory(pendingDistance, Math.Min(length, pendingDistance));
            count = count - length;
            // Whatever remains stays in pendingLength for the next ReadBlock call.
            pendingLength -= length;

            while (length > history.Length)
            {
                Array.Copy(history, 0, buffer, offset, history.Length);
                offset = offset + history.Length;
                length -= history.Length;
                window.WriteBytes(history, 0, history.Length);
            }

            Array.Copy(history, 0, buffer, offset, length);
            offset = offset + length;
            window.WriteBytes(history, 0, length);
        }

        /// <summary>
        /// Walks the tree one bit per level, going to zeroChild on 0 and oneChild on 1, until it
        /// reaches a leaf.
        /// </summary>
        private static int DecodeSymbol(BitReader reader, HuffmanNode node)
        {
            while (node != null && !node.isLeaf)
            {
                node = reader.ReadBits(1) > 0 ? node.oneChild : node.zeroChild;
            }
            return node.symbol;
        }

        /// <summary>
        /// The base length and the count of extra bits come from InflateTables, and the extra bits
        /// are added as an unsigned offset.
        /// </summary>
        private static int DecodeLength(BitReader reader, int symbol)
        {
            int baseLength;
            int extraBits;
            InflateTables.GetLengthBase(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                return baseLength + reader.ReadBits(extraBits);
            }
            return baseLength;
        }

        private static int DecodeDistance(BitReader reader, HuffmanNode tree)
        {
            int symbol = DecodeSymbol(reader, tree);
            int baseDistance = InflateTables.DistanceBase[symbol];
            int extraBits = InflateTables.DistanceExtraBits[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }
            int extra = reader.ReadBits(extraBits);
            return baseDistance + extra;
        }

        /// <summary>
        /// The header gives 257 to 288 literal/length codes, 1 to 32 distance codes, and 4 to 19
        /// three-bit code-length lengths placed in CodeLengthOrder order; entries not sent stay 0.
        /// These build a tree that decodes one combined run of lengths, which is then split between
        /// the two alphabets.
        /// </summary>
        private void ReadDynamicCodes(BitReader reader, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
        {
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = InflateTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengthLengths[order[i]] = reader.ReadBits(3);
            }

            HuffmanNode codeLengthTree = InflateTables.BuildTree(InflateTables.CreateCodes(codeLengthLengths));
            // One sequence spans both alphabets, so a repeat run can cross from the literal
            // lengths into the distance lengths.
            int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);

            literalCodes = new HuffmanCode[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].Length = lengths[i];
            }
            InflateTables.AssignCodes(literalCodes);

            distanceCodes = new HuffmanCode[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].Length = lengths[i + literalCount];
            }
            InflateTables.AssignCodes(distanceCodes);
        }

        /// <summary>
        /// Symbols 0 to 15 are lengths. Symbol 16 repeats the previous length 3 to 6 times, and
        /// symbols 17 and 18 skip 3 to 10 and 11 to 138 entries, which stay 0 from array creation.
        /// After a run, i is advanced so that the loop's own i++ lands on the next unfilled entry.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader reader, HuffmanNode tree, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(reader, tree);
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = reader.ReadBits(2) + 3;
                    for (int j = 0; j < repeat; j++)
                    {
                        lengths[i + j] = lengths[i - 1];
                    }
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = reader.ReadBits(3) + 3;
                    i += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = reader.ReadBits(7) + 11;
                    i += zeros - 1;
                }
            }
            return lengths;
        }
    }

    /// <summary>
    /// Reads bits least-significant first from a byte stream. Position counts consumed bits,
    /// including bits dropped by AlignToByte and whole bytes read by ReadBytes.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer;
        private int bitsUsed;
        private int bitsLoaded;
        private Stream stream;
        internal long Position;

        internal BitReader(Stream input)
        {
            stream = input;
        }

        /// <summary>
        /// Loads whole bytes above the bits already loaded until count bits are available, so fewer
        /// than 8 unread bits are left afterward. Example: from empty, ReadBits(5) loads one byte
        /// and leaves 3 bits; ReadBits(16) then loads two more bytes (24 loaded), returns bits 5 to
        /// 20 and shifts them out, leaving 3.
        /// </summary>
        internal int ReadBits(int count)
        {
            Position += count;
            for (int needed = count - (bitsLoaded - bitsUsed); needed > 0; needed -= 8)
            {
                // ReadByte returns -1 at the end of the stream, and the checked cast then throws
                // OverflowException.
                bitBuffer |= checked((uint)stream.ReadByte()) << bitsLoaded;
                bitsLoaded += 8;
            }

            int value = (int)(bitBuffer >> bitsUsed) & ((1 << count) - 1);
            bitsUsed += count;
            if (bitsLoaded == bitsUsed)
            {
                bitsLoaded = bitsUsed = 0;
                bitBuffer = 0u;
                return value;
            }
            // Shifting out the consumed bits keeps the 32-bit buffer from overflowing as more
            // bytes are loaded above them.
            if (bitsUsed >= 8)
            {
                bitBuffer >>= bitsUsed;
                bitsLoaded -= bitsUsed;
                bitsUsed = 0;
            }
            return value;
        }

        /// <summary>
        /// Drops the partial byte left over and adds its bits to Position.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitsLoaded != bitsUsed)
            {
                Position += bitsLoaded - bitsUsed;
            }
            bitsLoaded = bitsUsed = 0;
            bitBuffer = 0u;
        }

        /// <summary>
        /// Reads straight from the stream, so the bit buffer must be empty, as it is after
        /// AlignToByte and the stored length read. The stream may return fewer bytes than asked.
        /// </summary>
        internal int ReadBytes(byte[] buffer, int offset, int count)
        {
            int read = stream.Read(buffer, offset, count);
            Position += read << 3;
            return read;
        }
    }

    /// <summary>
    /// Circular buffer of the most recent Size output bytes; position is the next write slot and
    /// wraps to 0.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] buffer;
        private int position;
        internal int Size;
        internal long TotalWritten;

        internal OutputWindow(int size)
        {
            Size = size;
            buffer = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            buffer[position++] = value;
            if (position >= Size)
            {
                position = 0;
            }
            TotalWritten++;
        }

        /// <summary>
        /// If count is at least Size, only the last Size bytes are kept, stored from slot 0. A
        /// write that crosses the end is split: with position at Size-2 and count 5, two bytes go
        /// at the end and three at the start, leaving position at 3.
        /// </summary>
        internal void WriteBytes(byte[] data, int offset, int count)
        {
            TotalWritten += count;

            if (count >= Size)
            {
                Array.Copy(data, offset + count - Size, buffer, 0, Size);
                position = 0;
                return;
            }

            if (position + count > Size)
            {
                int firstPart = Size - position;
                int secondPart = position + count - Size;
                Array.Copy(data, offset, buffer, position, firstPart);
                Array.Copy(data, offset + firstPart, buffer, 0, secondPart);
                position = secondPart;
                return;
            }

            Array.Copy(data, offset, buffer, position, count);
            position += count;
            if (position == Size)
            {
                position = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance bytes before position, and CopyPending keeps
        /// length at or below distance. Example: position 3, distance 10 and length 10 give wrapped
        /// 7, so 7 bytes come from the buffer's tail and 3 from its start.
        /// </summary>
        internal byte[] ReadHistory(int distance, int length)
        {
            byte[] result = new byte[length];
            if (position >= distance)
            {
                Array.Copy(buffer, position - distance, result, 0, length);
                return result;
            }

            int wrapped = distance - position;
            if (wrapped >= length)
            {
                Array.Copy(buffer, Size - wrapped, result, 0, length);
            }
            else
            {
                Array.Copy(buffer, Size - wrapped, result, 0, wrapped);
                Array.Copy(buffer, 0, result, wrapped, length - wrapped);
            }
            return result;
        }
    }
}
