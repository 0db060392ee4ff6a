/*
 * Picks, for one zone, the most probable way to find its start and end in every block, by trying
 * candidate text and scoring it with fixed bonus weights. FindZoneStart scans backwards from the
 * zone start in SData for text that occurs at most once in each block sample. It falls back to
 * marks that repeat (nMark), a Fixed offset, or following the previous zone, and writes the winner
 * into z.Start. FindZoneEnd finds the zone in up to nSamples blocks using that start style, then
 * looks for a trailing delimiter or character category, and falls back to a Fixed length. Words
 * loaded from the .lex files add a bonus to matching candidates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DorvaRia.Enums;

namespace DorvaRia
{
    /// <summary>
    /// Class Object to find the "best" starting mark
    /// of a zone in a fenritor File
    /// </summary>
    public class Guess
    {
        /// <summary>
        /// Score weights. OccSingleBonus goes to a mark seen in more than 80% of the samples, and
        /// OccBonus is paid per occurrence, counting at most OccMaxCount of them.
        /// </summary>
        private const int OccBonus = 300;
        private const int OccSingleBonus = 2000;
        private const int OccMaxCount = 10;
        private const int MaxSizeBonus = 100;
        private const int DicoBonus = 300;
        private const int NoOffsetBonus = 20;
        private const int OffsetMalus = 2;
        private const int GroupSingleDistinct = 60;
        private const int GroupDistinct = 40;
        private const int GroupDifferent = 20;
        // Scan these positions
        private const int MxsID = 25;
        /// <summary>
        /// MxsID caps the candidate mark length, MxsOffset caps how far before the zone start a
        /// mark may end, and nSamples caps how many blocks are sampled.
        /// </summary>
        private const int MxsOffset = 80;
        private const int nSamples = 50;
        /// <summary>
        /// Fraction of the best reachable score a start mark must reach to be accepted at once;
        /// minbon is built from it.
        /// </summary>
        private const double BonusTresh = 0.95;  // 95% of max bonus
        // Results
        private const int MaxStyleBonus = 100;
        private int MaxStartBonus;
        
        public string SData { get; private set; }
        /// <summary>
        /// Indexed by candidate length (1 to 25 is reachable, since nidlen never exceeds MxsID).
        /// Lengths 9 to 12 score highest, and lengths 1, 26 and over score nothing.
        /// </summary>
        private readonly int[] _sizeBonus = new[] { 0, 0, 50, 80, 90, 95,
                                                       97, 98, 99, 100, 100, 100, 100,
                                                          99, 98, 96, 94, 91, 88, 85, 75, 70,
                                                          60, 50, 30, 10,  0,  0,  0,  0,  0 };
        /// <summary>
        /// Only indexes 1 (Fixed start, 50), 2 (Mark start base, 100) and 8 (nMark base, 0) are
        /// read.
        /// </summary>
        private readonly int[] _styleBonus = new[] { 0, 50, 100, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Words from every .lex file, compared with candidates by exact, case-sensitive
        /// List.Contains.
        /// </summary>
        private readonly List<string> Dico =  new List<string>();

        public Guess(string sdata, string lexPath)
        {
            SData = sdata;
            string[] aLexFilenames = Directory.GetFiles(lexPath, "*.lex");
            foreach (var lex in aLexFilenames)
            {
                // Each file is split on Environment.NewLine with empty lines dropped, so a file
                // using a different line ending stays one long entry; duplicates across files are
                // kept.
                string[] words = File.ReadAllText(lex).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Dico.AddRange(words);
            }
        }
        
        /// <summary>
        /// Changes z.Start only when some candidate qualifies or a previous zone exists; otherwise
        /// the start style is left as it was.
        /// </summary>
        public void FindZoneStart(Doc d, Zone z)
        {
            int start = z.Start.Value;
            int end = z.End.Value;
            // The zone's current text; its category bitmask is compared with each candidate's so
            // that marks made of different kinds of characters score higher.
            string s = Core.GetDataChars(SData, SData.Length, start, end);
            int cat = GetCategories(s);
            Zone prevZone = null;
            int mStart = d.AnyBlock.Start;
            // Narrows the search floor mStart past zones that end before this one. Fully Fixed
            // zones do not move it. A Mark-start/Fixed-end zone moves it back to where its mark
            // begins, and any other zone moves it to just after its end. prevZone is the last
            // qualifying zone in list order.
            foreach (Zone tmpZone in d.AnyBlock.Zones.Objects)
            {
                if (tmpZone.End.Value < start && tmpZone.End.Value > mStart)
                {
                    prevZone = tmpZone;
                    if (tmpZone.Start.Code != SeekCode.Fixed
                        || tmpZone.End.Code != SeekCode.Fixed)
                    {
                        if (tmpZone.Start.Code == SeekCode.Mark
                            && tmpZone.End.Code == SeekCode.Fixed)
                            mStart = Math.Max(mStart, tmpZone.Start.Value - tmpZone.Start.Mark.Length);
                        else
                            mStart = Math.Max(mStart, tmpZone.End.Value + 1);
                    }
                }
            }
            // nStart is the room between the floor and the zone start, never negative. mxo limits
            // the mark length to that room (at most 25), and mxs limits the backward offset (at
            // most 80).
            var nStart = start - mStart >= 0 ? start - mStart : 0;
            var mxo  = Math.Min(nStart, MxsID );
            var mxs  = Math.Min(nStart - 1, MxsOffset);
            var ss = Math.Min(d.Blocks.Count, nSamples);
            var samples = new string[ss];
            for (int i = 0; i < ss; i++)
            {
                // A block starting at 0 is sampled without its End character; other blocks include
                // it.
                int ssLen = d.Blocks[i].Start == 0
                                ? d.Blocks[i].End - d.Blocks[i].Start
                                : d.Blocks[i].End - d.Blocks[i].Start + 1;
                samples[i] = SData.Substring(d.Blocks[i].Start, ssLen);
            }

            var amark = string.Empty;
            int aatz = 0;
            var anocc = 0;
            var aocc = 0;
            SeekCode acode = SeekCode.None;
            
            // Temporaires
            var st = string.Empty; 
            var atz =0;
            int nocc = 0;
            int idFix = 0;
            int idStart = 0;
            var idMarks = new List<string>();
            // Best reachable Mark score times 0.95; with 50 samples, 0.95 × (2000 + 3000 + 300 +
            // 100 + 100 + 20 + 120) = 5358.
            var minbon = (int)(BonusTresh *
                               (OccSingleBonus + OccBonus*Math.Min(OccMaxCount, ss) + DicoBonus +
                                MaxSizeBonus + MaxSizeBonus + NoOffsetBonus + 120));
            // Backward scan
            for (var x = 0; x <= mxs; x++)
            {
                // Limit of id search
                idStart = start - x - 1;  

                // Not in a previous zone
                bool  bb = true;
                // Skip offsets whose last candidate character lies inside any known zone, so a
                // mark is never taken from another zone's data.
                foreach (var tmpZone in d.AnyBlock.Zones.Objects)
                {
                    if (idStart < tmpZone.Start.Value || idStart > tmpZone.End.Value) continue;
                    bb = false;
                    break;
                }
                if (!bb)
                    continue;
                // Scan ID length for each start position
                for (var nidlen = Math.Min(mxo, nStart - x); nidlen > 0; nidlen--)
                {
                    // Candidate text runs from idFix to idStart and ends x characters before the
                    // zone start. Lengths are tried from longest to shortest.
                    idFix = start - x - nidlen;
                    st = Core.GetDataChars(SData, SData.Length, idFix, idStart);
                    // Blank candidates are never scored. Trimming, removing a trailing colon and
                    // upper-casing apply only to the dictionary lookup; occurrences use st as is.
                    if (st.Trim().Length == 0) continue;
                    string mark = st.Trim().TrimEnd(':').ToUpper();
                    // Check possible ids.
                    // Verify that an ID id doesn't appear more than once in a sample 
                    bool found = !idMarks.Contains(st);
                    if (found)
                    {
                        nocc = 0;
                        foreach (string sample in samples)
                        {
                            int occ = Core.Occurences(sample, st);
                            if (occ > 1)
                            {
                                found = false;
                                idMarks.Add(st);
                            }
                            else
                                nocc += occ;
                        }
                    }
                    if (found)
                    {
                        // We have a candidate. Compute an heuristic bonus to
                        // finally choose the most probable.
                        // We keep this mark if it has the biggest heuristic
                        // bonus, until the end of scanning

                        atz = _styleBonus[2];
                        // More than 80% of samples, e.g. 41 of 50, counts as a single occurrence
                        // per block.
                        if (nocc == ss || nocc > ss * 0.8) 
                            atz += OccSingleBonus;
                        atz += Math.Min(nocc, OccMaxCount) * OccBonus; // Max occ(nOcc): OccBonus*10(OccMaxCount) = 3000
                        // Example: length 3 at x = 0, found once in all 50 samples: 100 + 2000 +
                        // 3000 + 80 + 20 = 5200 before the category and dictionary bonuses.
                        atz += _sizeBonus[nidlen];
                        if (x == 0)
                            atz += NoOffsetBonus;
                        else
                            atz -= x*OffsetMalus;

                        // When the candidate shares no category with the zone text, fewer
                        // categories earn more: one gives 120, two give 60, and more give 40. When
                        // some are shared but the sets differ, the candidate gets 20.
                        int newCat = GetCategories(st);
                        if ((newCat & cat) == 0) // No categories coexistence
                        {
                            int nCat = 0;
                            int i = 0;
                            int bit = 1;
                            // Counts the set bits among the lowest 31 bits of newCat.
                            while (i < 31)
                            {
                                if ((newCat & bit) > 0) nCat++;
                                i++;
                                bit <<= 1;
                            }
                            switch (nCat)
                            {
                                case 1:
                                    atz += 120;
                                    break;
                                case 2:
                                    atz += GroupSingleDistinct;
                                    break;
                                default:
                                    atz += GroupDistinct;
                                    break;
                            }
                        }
                        else if (newCat != cat)
                            atz += NoOffsetBonus;

                        bool dico = Dico.Contains(mark);
                        // ^FD and ^FV count as dictionary words only when they sit right against
                        // the zone start.
                        if (st.StartsWith("^FD") || st.StartsWith("^FV"))
                            if (x != 0) dico = false;
                        if (dico) atz += DicoBonus;
                        // The best candidate so far is kept across all offsets and lengths.
                        // Continuing the example, 5200 + 120 + 300 = 5620 ≥ 5358, so it is
                        // accepted immediately.
                        if (atz > aatz)
                        {
                            aatz = atz;
                            amark = st;
                            anocc = x;
                            acode = SeekCode.Mark;
                            if (atz >= minbon)
                            {
                                z.Start.ChangeStyle(acode, anocc, amark);
                                return; // We've found a plausible Mark
                            }
                        }
                    }
                }
            }
            // On récupère les samples communs dans la table idMarks
            if (samples.Length > 1)
            {
                // Marks that repeat inside a block are scored by how consistently their count in
                // each other sample matches the count in the first sample.
                foreach (var markcom in idMarks)
                {
                    atz = _styleBonus[8];
                    // Only marks seen more than once in the first sample are considered. Counting
                    // in the first sample uses the trimmed mark, while the other samples use the
                    // untrimmed one.
                    int refocc = Core.Occurences(samples[0], markcom.Trim());
                    if (refocc > 1) // Only if there was more than 1 occurrence
                    {
                        for (int i = 1; i < ss; i++)
                        {
                            double rap = Core.Occurences(samples[i], markcom)/((double)refocc);
                            // With 50 samples, each exact-count match adds 200 + 2800/49 = 257
                            // (integer division), and a count within a factor of two adds 100 +
                            // 1000/49 = 120.
                            if (rap == 1.0) atz = atz + 200 + (2800 / (samples.Length - 1));
                            else if ((rap > 0.5) && (rap < 2.0)) atz = atz + 100 + (1000 / (samples.Length - 1));
                        }
                        if (Dico.Contains(markcom)) atz += DicoBonus;

                        if (atz > aatz)
                        {
                            aatz = atz;
                            amark = markcom;
                            // Offset from the last occurrence of the mark before the zone start in
                            // the first sample. Example: zone at block offset 40, mark "AB:" at 30
                            // gives 40 − 30 + 1 − 3 = 8.
                            anocc = start - d.AnyBlock.Start - samples[0].LastIndexOf(markcom, start - d.AnyBlock.Start) + 1 - markcom.Length;
                            aocc = refocc;
                            acode = SeekCode.nMark;
                            if (aatz > minbon)
                            {
                                z.Start.ChangeStyle(acode, anocc, amark, aocc);
                                return; // We've found a plausible Mark
                            }
                        }
                    }
                }
            }
            else
            {
                //   if the block started at ^XA and a zone (^FD) mark is in idMarks
                //     then zone start must be nMark
                if (Core.GetDataChars(SData, SData.Length, d.Min, d.Min + 2) == "^XA")
                {
                    // With a single sample and data beginning with ^XA at d.Min, any repeated mark
                    // gets a flat 2300, plus 300 when it is a dictionary word.
                    foreach (var idmark in idMarks)
                    {
                        atz = 2300;
                        if (Dico.Contains(idmark)) atz += DicoBonus;
                        if (atz > aatz)
                        {
                            aatz = atz;
                            amark = idmark;
                            anocc = start - d.AnyBlock.Start - samples[0].LastIndexOf(idmark, start - d.AnyBlock.Start, StringComparison.Ordinal) + 1 - idmark.Length;
                            aocc = Core.Occurences(samples[0], idmark);
                            acode = SeekCode.nMark;
                            if (aatz > minbon)
                            {
                                z.Start.ChangeStyle(acode, anocc, amark, aocc);
                                return; // We've found a plausible Mark
                            }
                        }
                    }
                }
            }
            //   if start + anchor = mStart <====  Fixed zone 
            if (start - nStart == d.AnyBlock.Start)
            {
                // Applies when the search floor is still the block start, so the zone sits a fixed
                // nStart characters into the block.
                atz = _styleBonus[1];
                if (atz > aatz)
                {
                    aatz = atz;
                    anocc = nStart;
                    acode = SeekCode.Fixed;
                    if (aatz > minbon)
                    {
                        z.Start.ChangeStyle(acode, anocc);
                        return; // We've found a plausible Mark
                    }
                }
            }
            // If the zone is anchored to the block start, Fixed wins over any mark that did not
            // reach minbon above.
            if (start - nStart == d.AnyBlock.Start)
            {
                z.Start.ChangeStyle(SeekCode.Fixed, nStart);
                return;// We've found a plausible Mark
            }
            // A weaker best candidate is still used if it reaches 80% of minbon. aocc stays 0
            // unless an nMark won.
            if (aatz > minbon*0.8)
            {
                z.Start.ChangeStyle(acode, anocc, amark, aocc);
                return;// We've found a plausible Mark
            }
            // Last resort: place the zone a fixed distance after the end of prevZone.
            if (prevZone != null)
            {
                z.Start.ChangeStyle(SeekCode.Follow, start - prevZone.End.Value - 1, prevZone.Name);
            }
        }

        /// <summary>
        /// Sets z.End's style. It also overwrites Start, End and Found on the zones of the sampled
        /// blocks as it evaluates them.
        /// </summary>
        public void FindZoneEnd(Doc d, Zone z)
        {
            // The first is considered to be the Reference
            // for start and end
            int ss = Math.Min(d.Blocks.Count, nSamples);
            var samples = new string[ss];
            var present = new bool[ss]; // Zone name is present in the block
            var starts = new int[ss];
            var ref_name = new string[ss];
            var mstart = new int[d.AnyBlock.Zones.Count];
            var mend =  new int[d.AnyBlock.Zones.Count];
            // Filled with AnyBlock's zone bounds, then overwritten with each sampled block's zone
            // bounds in turn.
            for (int i = 0; i < d.AnyBlock.Zones.Count; i++)
            {
                mstart[i] = d.AnyBlock.Zones[i].Start.Value;
                mend[i] = d.AnyBlock.Zones[i].End.Value;
            }
            for (int j = 0; j < ss; j++)
            {
                int ssLen = d.Blocks[j].Start == 0
                                ? d.Blocks[j].End - d.Blocks[j].Start
                                : d.Blocks[j].End - d.Blocks[j].Start + 1;
                samples[j] = SData.Substring(d.Blocks[j].Start, ssLen);
                int i = 0;
                Zone lz;
                foreach (var lzone in d.Blocks[j].Zones.Objects)
                {
                    // The zone being tuned takes z.Start in every block, so its end is searched
                    // from the start style just chosen.
                    if (string.Compare(z.Name, lzone.Name, StringComparison.OrdinalIgnoreCase) == 0)
                        lzone.Start = z.Start;
                    mstart[i] = lzone.Start.Value;
                    mend[i] = lzone.End.Value;
                    lzone.Found = false;
                    // The end is evaluated only when the start was located; a zone counts as found
                    // only if its end lies past its start.
                    if (lzone.Enabled)
                        if (Core.Eval(SData, d.Blocks[j], lzone.Start, d.Blocks[j].Start, d.Blocks[j].End, ShiftCode.AfterMark, 0))
                        {
                            Core.Eval(SData, d.Blocks[j], lzone.End, lzone.Start.Value, d.Blocks[j].End, ShiftCode.BeforeMark, d.Blocks[j].End);
                            lzone.Found = lzone.End.Value > lzone.Start.Value;
                        }
                    i++;
                }
                lz = d.Blocks[j].Zones[z.Name];
                present[j] = lz.Found;
                starts[j] = 0; // For the reference
                ref_name[j] = string.Empty;
                if (!present[j]) continue;
                // starts holds the zone start relative to its own block, which is where the sample
                // scans begin.
                starts[j] = lz.Start.Value - d.Blocks[j].Start;
                ref_name[j] = SData.Substring(lz.Start.Value, lz.End.Value - lz.Start.Value + 1);
            }
            // Re-evaluates the start in the first block, which serves as the reference for start,
            // end and the length refLen.
            Core.Eval(SData, d.AnyBlock, z.Start, d.Blocks[0].Start, d.Blocks[0].End, ShiftCode.AfterMark, 0);
            var start = z.Start.Value;
            var end = z.End.Value;
            var s = Core.GetDataChars(SData, SData.Length, start, end);
            var cat = GetCategories(s);
            var refLen = end - start + 1;
            var atz = 0;
            var anocc = 0;
            var aofs = 0;
            var amark = string.Empty;
            SeekCode acode = SeekCode.None;
            var nextStart = d.AnyBlock.End;
            // If the block ends at or before the zone end, the zone simply runs to the end.
            if (nextStart <= end)
            {
                z.End.ChangeStyle(SeekCode.End, 0);
                return;
            }
            // nextStart becomes the nearest zone start at or after this zone's end, or the block
            // end; delimiter searches stop there.
            foreach (var tmpZone in d.AnyBlock.Zones.Objects)
            {
                int z1 = tmpZone.Start.Value;
                if (z1 >= end && z1 < nextStart)
                    nextStart = z1;
            }
            var ofs = 0;
            var pos = end + 1;
            var c = SData.Substring(pos, 1);
            // For text with inner spaces but no trailing space, following spaces are skipped and
            // counted as a negative ofs. If they run past nextStart, the zone ends at End and is
            // trimmed.
            if (s.Contains(" ") && !s.EndsWith(" "))
                while (c == " ")
                {
                    ofs--;
                    pos++;
                    if (pos > nextStart)
                    {
                        z.End.ChangeStyle(SeekCode.End, 0);
                        z.SetTransforms(Enums.Transformation.Trim);
                        return;
                    }
                    c = SData.Substring(pos, 1);
                }

            // A zone opened by repeated ^FD or ^FV that is followed directly by ^FS ends at that
            // ^FS.
            if (z.Start.Code == SeekCode.nMark)
            {
                if (z.Start.Mark == "^FD" || z.Start.Mark == "^FV")
                    if (Core.GetDataChars(SData, SData.Length, end + 1, end + 3) == "^FS")
                    {
                        z.End.ChangeStyle(SeekCode.Mark, 0, "^FS");
                        return;
                    }
            }

            // It may be a special case
            int nextcat = GetCategories(c); // Categorie in mark string
            // If the character after the zone is of a category absent from the zone text, check
            // whether it ends the zone in the other samples too.
            if (nextcat > 0)
                if ((cat & nextcat) == 0) // Categorie absente
                {
                    // Possible a Mark.
                    // Check in samples if 
                    atz = 0;
                    for (int i = 0; i < ss; i++)
                    {
                        if (!present[i])
                            continue;
                        // Walks forward from the zone start in each present sample. It stops at c
                        // itself, at a line break, or at a space that sits next to a
                        // non-alphanumeric character. An exact c scores 2; a character of c's
                        // category lying between half and twice refLen away scores 1.
                        for (var j = Math.Max(0, starts[i] - ofs); j < samples[i].Length; j++)
                        {
                            var left = string.Empty;
                            var right = string.Empty;
                            while (right != " ")
                            {
                                j++;
                                if (j >= samples[i].Length) break;
                                right = samples[i].Substring(j, 1);
                                if (right == " ")
                                {
                                    var j1 = (j - 1) >= 0 ? j - 1 : j;  // Anti out of range.
                                    var j2 = (j + 1) < samples[i].Length ? j + 1 : j;
                                    if (!char.IsLetterOrDigit(samples[i], j1))
                                    {
                                        left = samples[i].Substring(j1, 1);
                                        break;
                                    }
                                    if (!char.IsLetterOrDigit(samples[i], j2))
                                    {
                                        left = samples[i].Substring(j2, 1);
                                        break;
                                    }
                                    if (!char.IsLetterOrDigit(right, 0))
                                    {
                                        left = right;
                                        break;
                                    }
                                }
                                if (right == "\r" || right == "\n")
                                {
                                    left = samples[i].Substring(j, 1);
                                    break;
                                }
                                if (right != c) continue; // Exact Mark will be better than adjacent category
                                left = right;
                                break;
                            }
                            var offset = j - starts[i] - ofs - 1;
                            if (left == c) // Exact Mark
                            {
                                atz = atz + 2;
                                break;
                            }
                            if (GetCategories(left) != nextcat || offset <= refLen / 2 || offset >= refLen * 2) continue;
                            atz++;
                            break;
                        }
                    }
                    // Example with 50 samples: at least 98 points means c nearly always ends the
                    // zone exactly. At least 49 means any character of c's category does, so every
                    // Latin-1 character of that category becomes an Until set.
                    if (atz >= 2*(ss - 1))
                    {
                        z.End.ChangeStyle(SeekCode.Mark, ofs, c);
                        return;
                    }
                    if (atz >= ss - 1)
                    {
                        z.End.ChangeStyle(SeekCode.Until, ofs, GetCharsFromCategory(Char.GetUnicodeCategory(c[0])));
                        return;
                    }
                }
            // *****************************************************************
            var minbon = 1000 * ss + 16 + 300;
            // find a final delimiter character
            var mx = Math.Min(MxsOffset, nextStart - end - 2);
            // Tries delimiter strings at offsets 0 to mx after the end, and lengths up to 19
            // characters or up to nextStart.
            for (ofs = 0; ofs <= mx; ofs++)
            {
                var p = Math.Min(20, nextStart - end - ofs); // min(20,...)   Allow adding enough trailing characters
                // Extra weight by j, the candidate length plus one; lengths 2 to 8 score highest
                // (13 to 16).
                int[] wp = {0, 0, 10, 11, 12, 13, 14, 15, 16, 14, 12, 10, 8, 6, 4, 2, 2, 0, 0, 0, 0};
                for (int j = 1; j <= p; j++)
                {
                    c = SData.Substring(end + ofs, j - 1);
                    // Candidates already inside the zone text are rejected; since every string
                    // contains "", j = 1 (empty c) is always skipped.
                    if (s.Contains(c)) continue;
                    // start with minimum bonus
                    atz = 1000; // some presence bonus
                    // Starts at 1000. Each other present sample adds 1000 when c appears between
                    // half and twice refLen after the zone start, and subtracts 1000 when c is
                    // absent or appears immediately at the start.
                    for (int i = 1; i < ss; i++)
                    {
                        if (!present[i]) continue;
                        // check position between 0.5*OccLen and 2*OccLen
                        var r = starts[i] + ofs <= samples[i].Length
                                    ? samples[i].IndexOf(c, starts[i] + ofs, StringComparison.Ordinal) - (starts[i] + ofs)
                                    : -1;
                        if (r <= 0)
                            atz = atz - 1000;
                        else
                            if ((r > refLen / 2) && (r < refLen * 2))
                                atz = atz + 1000;
                    }
                    atz = atz + wp[j];
                    // Dico Bonus
                    if (Dico.Contains(c.Trim().TrimEnd(':'))) atz += DicoBonus;
                    // With 50 samples minbon is 50316, reached only if all 49 others agree
                    // (50000), wp is 16 and the dictionary bonus applies.
                    if (atz >= minbon)
                    {
                        z.End.ChangeStyle(SeekCode.Mark, -ofs + 1, c);
                        return;
                    }
                    // anocc is reused here to hold the best score so far.
                    if (atz <= anocc) continue;
                    anocc = atz;
                    amark = c;
                    acode = SeekCode.Mark;
                    aofs = -ofs + 1;
                }
            }
            // The best delimiter is used only if it beat the base 1000, i.e. more samples agreed
            // than disagreed; otherwise the end is a fixed refLen characters.
            if (anocc > 1000)
                z.End.ChangeStyle(acode, aofs, amark);
            else
                z.End.ChangeStyle(SeekCode.Fixed, refLen);
        }

        /// <summary>
        /// Returns one bit per UnicodeCategory present in s. For example, "A1" sets the bits for
        /// UppercaseLetter and DecimalDigitNumber, and an empty string gives 0.
        /// </summary>
        public int GetCategories(string s)
        {
            int nCatSeek = 0;
            for (int i = 0; i < s.Length; i++)
            {
                nCatSeek |= (Int32)(1 << (Int32)Char.GetUnicodeCategory(s[i]));
            }
            return nCatSeek;
        }

        /// <summary>
        /// Collects every character from 0 to 255 whose Unicode category equals de, in code order.
        /// </summary>
        public string GetCharsFromCategory(UnicodeCategory de)
        {
            var str = string.Empty;
            for (var i = 0; i < 256; i++)
            {
                if (de != Char.GetUnicodeCategory((char) i)) continue;
                str = str + ((Char) i);
            }
            return str;
        }
     }
}
