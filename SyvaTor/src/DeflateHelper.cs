/*
 * Decompresses a DEFLATE-like bit stream in which each block starts with a one-bit final flag and
 * a four-bit type selecting stored, fixed-Huffman or dynamic-Huffman data. Decompress pumps
 * Inflater.Read into an output stream. Inflater pulls bits from BitReader, decodes symbols by
 * walking HuffmanNode trees built by HuffmanBuilder, and records every byte it produces in a
 * SlidingWindow so later back-references can copy from it. Inflater keeps the current block type,
 * the bytes left in a stored block and any unfinished match between calls, so Read can stop when
 * the caller's buffer is full and resume on the next call.
 */
using System;
using System.IO;

internal sealed class DeflateHelper
{
    /// <summary>
    /// Copies all decompressed content of input into output in 81920-byte pieces and stops when
    /// Inflater.Read returns 0; it neither flushes nor closes either stream.
    /// </summary>
    public static void Decompress(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        Inflater inflater = new Inflater(input);
        while (true)
        {
            int read = inflater.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                break;
            }

            output.Write(buffer, 0, read);
        }
    }

    /// <summary>
    /// Stateful decoder that yields decompressed bytes on demand; its fields persist between Read
    /// calls, so a block or a match can span several calls.
    /// </summary>
    public sealed class Inflater
    {
        /// <summary>
        /// Block type codes are four bits wide and are read right after the final-block flag.
        /// </summary>
        private const int StoredBlock = 1;
        private const int FixedBlock = 14;
        private const int DynamicBlock = 13;
        private const int EndOfBlock = 256;
        /// <summary>
        /// Stored block lengths are XORed with this value when read.
        /// </summary>
        private const int StoredLengthKey = 0x3B6C;

        private BitReader reader;
        private HuffmanTrees trees;
        /// <summary>
        /// Set from the header flag; once true, the next header attempt returns false and ends the
        /// stream.
        /// </summary>
        private bool isFinalBlock;
        private int storedRemaining;
        /// <summary>
        /// Bit offsets taken from the reader at the start of the current block header and after the
        /// latest header or data read.
        /// </summary>
        private long blockStart;
        private long blockEnd;
        private bool endOfStream;
        /// <summary>
        /// Bytes still owed by a back-reference that was cut short because the caller's buffer
        /// filled; copyDistance holds its distance.
        /// </summary>
        private int copyRemaining;
        /// <summary>
        /// True once the end-of-block symbol has been decoded.
        /// </summary>
        private bool blockDone;
        /// <summary>
        /// History of the most recent 32769 output bytes, the range a back-reference may reach.
        /// </summary>
        private SlidingWindow window = new SlidingWindow(32769);
        /// <summary>
        /// -1 means no block is open, so the next Read must parse a header first.
        /// </summary>
        private int blockType = -1;
        private int copyDistance = -1;

        public Inflater(Stream input)
        {
            reader = new BitReader(input);
        }

        /// <summary>
        /// Fills up to count bytes, opening blocks as needed; the loop ends when count bytes are
        /// produced or endOfStream is set, and once endOfStream is set every later call returns 0.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || endOfStream)
            {
                return 0;
            }

            int total = 0;
            while (total < count)
            {
                // ReadBlockHeader returns false only after the final block has been read, which
                // marks the end of the stream.
                while (blockType < 0 && !endOfStream)
                {
                    endOfStream = !ReadBlockHeader();
                }

                if (endOfStream)
                {
                    break;
                }

                int read = ReadBlockData(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    // Zero bytes means the block is exhausted, either its stored length is used up
                    // or its end-of-block symbol was seen, so a new header is read next.
                    blockType = -1;
                }
            }

            return total;
        }

        /// <summary>
        /// Discards count decompressed bytes in reads of at most 1024 and returns whether all were
        /// available; e.g. Skip(3000) with 2500 bytes left reads 1024, 1024, then asks for 952 and
        /// gets 452, the next Read returns 0, 500 remain and it returns false.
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
        /// Reads and discards output until Read returns 0, leaving the decoder at the end of the
        /// stream.
        /// </summary>
        public void Drain()
        {
            byte[] buffer = new byte[1024];
            while (Read(buffer, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Parses one block header and sets up the state ReadBlockData uses; returns false without
        /// reading when the previous block was final.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (isFinalBlock)
            {
                return false;
            }

            blockStart = reader.BitPosition;
            isFinalBlock = reader.ReadBits(1) > 0;
            blockType = reader.ReadBits(4);
            if (blockType == StoredBlock)
            {
                // Stored data starts on a byte boundary; after aligning, the 16-bit length read
                // uses exactly two whole bytes and empties the bit buffer, which lets
                // ReadBlockData take the stored bytes straight from the stream.
                reader.AlignToByte();
                storedRemaining = reader.ReadBits(16) ^ StoredLengthKey;
                trees = null;
                blockDone = true;
            }
            else if (blockType == FixedBlock)
            {
                storedRemaining = 0;
                // Fixed blocks share the prebuilt trees from HuffmanBuilder.
                trees = HuffmanBuilder.FixedTrees;
                blockDone = false;
            }
            else if (blockType == DynamicBlock)
            {
                CodeLength[] literalCodes;
                CodeLength[] distanceCodes;
                // Dynamic blocks carry their own code lengths, which are read here and turned into
                // new trees.
                ReadDynamicCodes(reader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                trees = HuffmanBuilder.BuildTrees(literalCodes, distanceCodes);
                blockDone = false;
            }

            blockEnd = reader.BitPosition;
            return true;
        }

        /// <summary>
        /// Writes up to count bytes of the open block into buffer at offset and returns how many
        /// were written; 0 tells Read the block has nothing more. Every byte produced also goes
        /// into the window.
        /// </summary>
        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (blockType == StoredBlock)
            {
                if (storedRemaining > 0)
                {
                    int length = Math.Min(count, storedRemaining);
                    length = reader.ReadBytes(buffer, offset, length);
                    window.WriteBytes(buffer, offset, length);
                    storedRemaining -= length;
                    offset += length;
                }
            }
            else if (!blockDone)
            {
                // A match left over from the previous call is finished before any new symbol is
                // decoded.
                if (copyRemaining > 0)
                {
                    CopyMatch(buffer, ref offset, ref count);
                }

                if (count > 0)
                {
                    do
                    {
                        // Each pass decodes one literal/length symbol: below 256 a literal byte,
                        // 256 the end of the block, 257 to 285 a match length followed by a
                        // distance code.
                        int symbol = DecodeSymbol(reader, trees.LiteralRoot);
                        blockDone = symbol == EndOfBlock;
                        if (blockDone)
                        {
                            break;
                        }

                        if (symbol < 256)
                        {
                            buffer[offset++] = (byte)symbol;
                            window.WriteByte((byte)symbol);
                            count--;
                            continue;
                        }

                        if (symbol <= 285)
                        {
                            int length = ReadLength(reader, symbol);
                            int distance = ReadDistance(reader, trees.DistanceRoot);
                            // The distance must fall within the window; e.g. a distance of 40000
                            // exceeds size 32769 and throws.
                            if (distance <= 0 || distance > window.size)
                            {
                                throw new InvalidDataException("Invalid back-reference distance in compressed stream.");
                            }

                            copyDistance = distance;
                            copyRemaining = length;
                            // If count runs out mid-match, copyRemaining keeps the rest for the
                            // next call.
                            CopyMatch(buffer, ref offset, ref count);
                        }
                    }
                    while (count > 0);
                }
            }

            blockEnd = reader.BitPosition;
            return offset - start;
        }

        /// <summary>
        /// Copies min(copyRemaining, count) bytes from copyDistance back and repeats the fetched
        /// chunk when the match is longer than the distance: with distance 3 over "abc" and length
        /// 8 it copies abc, abc, then ab, giving abcabcab. Each piece also goes into the window, so
        /// a resumed match reads from up-to-date history.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int length = Math.Min(copyRemaining, count);
            // At most copyDistance bytes can be fetched, because anything nearer than that is
            // produced by this same copy.
            byte[] chunk = window.GetLastBytes(copyDistance, Math.Min(length, copyDistance));
            count -= length;
            copyRemaining -= length;
            while (length > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset += chunk.Length;
                length -= chunk.Length;
                window.WriteBytes(chunk, 0, chunk.Length);
            }

            Array.Copy(chunk, 0, buffer, offset, length);
            offset += length;
            window.WriteBytes(chunk, 0, length);
        }

        /// <summary>
        /// Walks down from the root, taking One for a 1 bit and Zero for a 0 bit, until it reaches
        /// a leaf; a path that hits a missing child leaves node null, and reading Value then throws
        /// NullReferenceException.
        /// </summary>
        private static int DecodeSymbol(BitReader reader, HuffmanNode node)
        {
            while (node != null && !node.IsLeaf)
            {
                node = reader.ReadBits(1) > 0 ? node.One : node.Zero;
            }

            return node.Value;
        }

        /// <summary>
        /// HuffmanBuilder supplies the base length and extra-bit count for the symbol; any extra
        /// bits are read raw and added to the base.
        /// </summary>
        private static int ReadLength(BitReader reader, int symbol)
        {
            int baseLength;
            int extraBits;
            HuffmanBuilder.GetLengthBase(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                return baseLength + reader.ReadBits(extraBits);
            }

            return baseLength;
        }

        /// <summary>
        /// Decodes a distance symbol, then adds its raw extra bits to the base distance looked up
        /// in the table.
        /// </summary>
        private static int ReadDistance(BitReader reader, HuffmanNode root)
        {
            int symbol = DecodeSymbol(reader, root);
            int baseDistance = HuffmanBuilder.DistanceBase[symbol];
            int extraBits = HuffmanBuilder.DistanceExtraBits[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }

            int extra = reader.ReadBits(extraBits);
            return baseDistance + extra;
        }

        /// <summary>
        /// Reads a dynamic block's code-length header: the count of literal/length codes (257 to
        /// 288), of distance codes (1 to 32) and of code-length codes (4 to 19). It then reads the
        /// lengths and has HuffmanBuilder.AssignCodes fill in the codes for each table.
        /// </summary>
        private void ReadDynamicCodes(BitReader reader, out CodeLength[] literalCodes, out CodeLength[] distanceCodes)
        {
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = HuffmanBuilder.CodeLengthOrder;
            // Code-length codes the header leaves out keep length 0; each one present is a raw
            // 3-bit value stored at the slot CodeLengthOrder gives.
            int[] codeLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengths[order[i]] = reader.ReadBits(3);
            }

            HuffmanNode codeLengthRoot = HuffmanBuilder.BuildTree(HuffmanBuilder.CreateCodes(codeLengths));
            // Literal and distance lengths are read as one run, so a repeat code may carry on from
            // the last literal length into the distance lengths.
            int[] lengths = ReadCodeLengths(reader, codeLengthRoot, literalCount + distanceCount);

            literalCodes = new CodeLength[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].Length = lengths[i];
            }

            HuffmanBuilder.AssignCodes(literalCodes);

            distanceCodes = new CodeLength[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].Length = lengths[i + literalCount];
            }

            HuffmanBuilder.AssignCodes(distanceCodes);
        }

        /// <summary>
        /// Decodes count code lengths: symbols 0 to 15 are lengths themselves, 16 repeats the
        /// previous length 3 to 6 times, 17 gives 3 to 10 zeros and 18 gives 11 to 138 zeros.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader reader, HuffmanNode root, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(reader, root);
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = reader.ReadBits(2) + 3;
                    // Symbol 16 needs a previous length and must not run past count.
                    if (i == 0 || i + repeat > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat in compressed stream.");
                    }

                    for (int j = 0; j < repeat; j++)
                    {
                        lengths[i + j] = lengths[i - 1];
                    }

                    // One less than repeat is added because the loop's i++ covers the last slot;
                    // e.g. at i=5 with repeat 4, slots 5 to 8 are filled and the next symbol goes
                    // to slot 9.
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = reader.ReadBits(3) + 3;
                    // Zero runs only advance i, since a new int array already holds zeros.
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
    /// Reads bits least-significant first from a byte stream, buffering whole bytes in a 32-bit
    /// word; BitPosition counts every bit consumed, including those dropped by alignment.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer;
        private int bitsUsed;
        private int bitsFilled;
        private Stream stream;
        internal long BitPosition;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Tops the buffer up a byte at a time until count bits are available, then masks them out;
        /// e.g. with 8 bits filled and 5 used, ReadBits(5) loads one byte (filled 16), returns bits
        /// 5 to 9, then shifts out 10 used bits, leaving filled 6 and used 0.
        /// </summary>
        internal int ReadBits(int count)
        {
            BitPosition += count;
            for (int missing = count - (bitsFilled - bitsUsed); missing > 0; missing -= 8)
            {
                // The checked conversion throws OverflowException when ReadByte returns -1 at the
                // end of input.
                bitBuffer |= checked((uint)stream.ReadByte()) << bitsFilled;
                bitsFilled += 8;
            }

            int value = (int)(bitBuffer >> bitsUsed) & ((1 << count) - 1);
            bitsUsed += count;
            // Once every buffered bit is used the buffer is emptied, so the reader lines up with a
            // byte boundary of the stream.
            if (bitsFilled == bitsUsed)
            {
                bitsFilled = bitsUsed = 0;
                bitBuffer = 0u;
                return value;
            }

            // Consumed bits are shifted out so bitsUsed restarts at 0 and the word has room for
            // new bytes.
            if (bitsUsed >= 8)
            {
                bitBuffer >>= bitsUsed;
                bitsFilled -= bitsUsed;
                bitsUsed = 0;
            }

            return value;
        }

        /// <summary>
        /// Discards the unread bits of the current byte; since bytes are only buffered whole, the
        /// next read starts at a byte boundary of the stream.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitsFilled != bitsUsed)
            {
                BitPosition += bitsFilled - bitsUsed;
            }

            bitsFilled = bitsUsed = 0;
            bitBuffer = 0u;
        }

        /// <summary>
        /// Reads raw bytes straight from the stream past the bit buffer, so the buffer must be
        /// empty first; the stream may return fewer bytes than asked.
        /// </summary>
        internal int ReadBytes(byte[] buffer, int offset, int count)
        {
            int read = stream.Read(buffer, offset, count);
            BitPosition += read << 3;
            return read;
        }
    }

    /// <summary>
    /// Ring buffer of the most recent size output bytes; position is the next slot to write, so the
    /// byte d back sits at position - d, wrapped around.
    /// </summary>
    private sealed class SlidingWindow
    {
        private byte[] data;
        private int position;
        internal int size;
        /// <summary>
        /// Running count of all bytes ever written, including those already overwritten.
        /// </summary>
        internal long totalWritten;

        internal SlidingWindow(int size)
        {
            this.size = size;
            data = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            data[position++] = value;
            if (position >= size)
            {
                position = 0;
            }

            totalWritten++;
        }

        /// <summary>
        /// When count is at least size, only the last size bytes are kept, laid out from slot 0
        /// with position reset to 0.
        /// </summary>
        internal void WriteBytes(byte[] source, int offset, int count)
        {
            totalWritten += count;
            if (count >= size)
            {
                Array.Copy(source, offset + count - size, data, 0, size);
                position = 0;
                return;
            }

            // A write that runs past the end is split; e.g. size 10, position 8, count 5 puts 2
            // bytes in slots 8 and 9 and 3 in slots 0 to 2, leaving position 3.
            if (position + count > size)
            {
                int first = size - position;
                int rest = position + count - size;
                Array.Copy(source, offset, data, position, first);
                Array.Copy(source, offset + first, data, 0, rest);
                position = rest;
                return;
            }

            Array.Copy(source, offset, data, position, count);
            position += count;
            if (position == size)
            {
                position = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance back from position; callers keep length at most
        /// distance and distance at most size. Example with size 32769, position 10, distance 15,
        /// length 8: tail is 5, so slots 32764 to 32768 and then 0 to 2 are copied.
        /// </summary>
        internal byte[] GetLastBytes(int distance, int length)
        {
            byte[] result = new byte[length];
            if (position >= distance)
            {
                Array.Copy(data, position - distance, result, 0, length);
                return result;
            }

            int tail = distance - position;
            if (tail >= length)
            {
                Array.Copy(data, size - tail, result, 0, length);
                return result;
            }

            Array.Copy(data, size - tail, result, 0, tail);
            Array.Copy(data, 0, result, tail, length - tail);
            return result;
        }
    }
}
