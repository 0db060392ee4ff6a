/*
 * Provides static helpers that text-extraction code shares: converting paths between relative and
 * absolute form, normalising and cleaning strings, escaping control characters, and locating
 * positions inside a data string. Eval and EvalRev do the core work. Each reads a Position's Code,
 * Param, Offset, Padded and Quoted settings and searches the window from..to of sData, forward or
 * backward. Each writes the resulting index into Value and, for Eval, the resume index into After.
 * The transforms and transform arrays are index-aligned, so the label at index i describes the
 * SubTrans delegate at index i. CharStrings, CodeStrings and CharSymbols are also indexed by
 * character code 0–31 and are used together by the escaping methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;
using DorvaRia.Enums;

namespace DorvaRia
{
    public static class Core
    {
        /// <summary>
        /// Transformation step that rewrites its argument in place through the ref parameter, so
        /// each entry of the transform array can be applied to the same variable in turn.
        /// </summary>
        public delegate void SubTrans(ref string t);

        #region Relative/Absolute paths
        /// <summary>
        /// Converts filename to a ".\"-prefixed path when it lies under rootpath. For example, root
        /// "C:\Data\proj.xml" (a file) becomes "C:\Data\", and "C:\Data\a\b.txt" becomes
        /// ".\a\b.txt". In every other case filename is returned unchanged.
        /// </summary>
        public static string Relative(string filename, string rootpath)
        {
            if (rootpath.Length == 0)
                return filename;

            FileAttributes attributes;
            // When the root cannot be inspected (missing path, bad characters, no access), the
            // name is left as it is rather than guessed.
            try
            {
                attributes = File.GetAttributes(rootpath);
            }
            catch
            {
                return filename;
            }

            // A root that is neither a directory nor a device is taken to be a file, and its
            // containing folder becomes the base.
            if ((attributes & (FileAttributes.Directory | FileAttributes.Device)) == 0)
                rootpath = Path.GetDirectoryName(rootpath);

            if (rootpath != null)
            {
                // The trailing separator stops "C:\Data" from matching "C:\Database\x" as a
                // prefix.
                if (!rootpath.EndsWith("\\")) rootpath += "\\";
                int lrootpath = rootpath.Length;

                // The comparison ignores case, and filename must be strictly longer, so a filename
                // equal to the root itself is not made relative.
                if (filename.Length > lrootpath &&
                    rootpath.Equals(filename.Substring(0, lrootpath), StringComparison.InvariantCultureIgnoreCase))
                    return ".\\" + filename.Substring(lrootpath);
            }
            return filename;
        }

        /// <summary>
        /// Reverses Relative. A ".\" name is joined to the root folder, and a "..\" name is joined
        /// to the root's parent, one level only. For example, root directory "C:\Data\sub" with
        /// "..\x.txt" gives "C:\Data\x.txt". Any other name, including an already absolute one, is
        /// returned unchanged.
        /// </summary>
        public static string Absolute(string filename, string rootpath)
        {
            if (rootpath.Length == 0)
                return filename;

            // Unlike Relative, a failed attribute lookup is not fatal: Normal has no Directory
            // bit, so a root that does not exist is treated as a file path and its folder is used.
            FileAttributes attributes = FileAttributes.Normal;
            try
            {
                attributes = File.GetAttributes(rootpath);
            }
            catch { }

            if ((attributes & (FileAttributes.Directory | FileAttributes.Device)) == 0)
                rootpath = Path.GetDirectoryName(rootpath);

            if (rootpath != null)
            {
                // Trailing separators are removed so that exactly one "\" is inserted when joining
                // below.
                rootpath = rootpath.TrimEnd('\\');

                if (filename.StartsWith(".\\"))
                    return rootpath + "\\" + filename.Substring(2);

                if (filename.StartsWith("..\\"))
                {
                    var match = Path.GetDirectoryName(rootpath);
                    if (match != null)
                        return Path.Combine(match, filename.Substring(3));
                }
            }
            return filename;
        }
        #endregion

        #region String.Trim on steroids
        /// <summary>
        /// Trims the ends, then collapses each run of tab, CR, LF, VT or FF into a single space, so
        /// multi-line XML text reads as one line. Runs of ordinary spaces are kept.
        /// </summary>
        public static string XmlNormalize(this string str)
        {
            return Regex.Replace(str.Trim(), @"[\t\r\n\v\f]+", " ", RegexOptions.Multiline);
        }
        #endregion

        #region IndexOf with quoted patterns protection
        /// <summary>
        /// Finds sep in s the way a delimiter search over a field would. If the value begins with
        /// one of the quote characters, a sep inside the quotes is skipped. For example, in
        /// "\"a,b\",c" with sep "," the comma at 2 is passed over and 5 is returned. An unquoted
        /// value returns the first sep found. Returns -1 when there is no match.
        /// </summary>
        public static int IndexOfQp(this string s, string sep)
        {
            bool fTrim = false; // start of value if fTrim
            bool isQuoted = false;      //False : pattern is not enclosed in quotes / True : pattern is enclosed in quotes
            bool terQuote = false;      //value is quoted/is not quoted
            int lsep = sep.Length;

            // The loop stops at s.Length - sep.Length so that Substring(p, lsep) never runs past
            // the end.
            for (int p = 0, l = s.Length - lsep; p <= l; p++)
            {
                // Before the value starts (only whitespace or control characters seen so far), a
                // sep is accepted at once. The first quote or printable character then decides
                // whether the value is quoted.
                if (!fTrim)
                {
                    if (s.Substring(p, lsep) == sep)
                        return p;

                    if (quotes.IndexOf(s[p]) > -1)
                    {
                        fTrim = true;
                        isQuoted = true;
                    }
                    else if (s[p] > 32)
                    {
                        fTrim = true;
                        isQuoted = false;
                    }
                }
                else
                {
                    // Inside a quoted value, a quote sets terQuote, and any later printable
                    // non-quote character clears it again. A sep is therefore accepted only when
                    // the last printable character before it was a closing quote. Whitespace
                    // between the quote and the sep does not clear it.
                    if (quotes.IndexOf(s[p]) > -1)
                        terQuote |= isQuoted;
                    else if (s.Substring(p, lsep) == sep)
                    {
                        // For an unquoted value terQuote never becomes true, so both flags are
                        // false and any sep matches.
                        if (terQuote == isQuoted)
                            return p;
                    }
                    else if (s[p] > 32)
                        terQuote = false;
                }
            }
            return -1;
        }
        #endregion

        #region Position evaluation
        /// <summary>
        /// Backward counterpart of Eval. It searches the window from..to for the last occurrence of
        /// a mark and stores the index in position.Value, which is absolute in sData. Returns true
        /// only when a position was found and, for most codes, lies inside the window. Unlike Eval,
        /// it does not reset Value first, and it never sets After.
        /// </summary>
        public static bool EvalRev(string sData, object context, Position position, int from, int to, ShiftCode shift)
        {
            int remains = to - from + 1;
            // Shrinks the window until it ends inside sData. For example, with length 10, from 6
            // and to 12, remains drops from 7 to 4, giving indices 6..9. When from is past the
            // end, remains falls to zero or below and the call fails.
            for (; from > sData.Length - remains; remains--) ;
            if (remains <= 0 || from < 0 || to < 0)
                return false;

            string sContext = sData.Substring(from, remains);

            int p;
            switch (position.Code)
            {
                case SeekCode.None:
                    return false;

                // Fixed counts back from to: with to 20 and Offset 3, Value is 18. An Offset of 0
                // would point past to, so it is rejected.
                case SeekCode.Fixed:
                    if (position.Offset == 0)
                        return false;

                    position.Value = to - position.Offset + 1;
                    return position.Value >= from && position.Value <= to;

                case SeekCode.Mark:
                    p = sContext.LastIndexOf(position.Param[1].ToString(), StringComparison.Ordinal);
                    if (p > -1)
                    {
                        position.Value = from + p + position.Offset;
                        return position.Value >= from && position.Value <= to;
                    }
                    return false;

                // Finds the last Param[1] in the window, then the last Param[2] before it. The
                // result is based on the Param[2] hit unless AfterMark is requested.
                case SeekCode.Cascade:
                    p = -1;
                    int pm;
                    if ((pm = sContext.LastIndexOf(position.Param[1].ToString(), StringComparison.Ordinal)) > -1)
                        p = sContext.Substring(0, pm).LastIndexOf(position.Param[2].ToString(), StringComparison.Ordinal);
                    if (p > -1)
                    {
                        position.Value = from + p + position.Offset;
                        switch (shift)
                        {
                            case ShiftCode.BeforeMark:
                                position.Value--;
                                break;
                            case ShiftCode.AfterMark:
                                // This value is measured from the end of the Param[1] mark rather
                                // than from the Param[2] mark.
                                position.Value = from + pm + position.Offset + position.Param[1].ToString().Length;
                                break;
                        }

                        // from - 1 is allowed so that BeforeMark on a match at the window start
                        // still succeeds.
                        return position.Value >= from - 1 && position.Value <= to;
                    }
                    return false;

                // Param[2] holds a count n, and the search picks the n-th occurrence of Param[1]
                // counting from the end. For example, with n = 2 in "a;b;c" and mark ";", pl is 3
                // and pm is 1. A count of 1 or less keeps the last occurrence.
                case SeekCode.nMark:
                    if (from > to) return false;

                    p = VariantHelper.VariantToInt(position.Param[2]);
                    int pl = pm = sContext.LastIndexOf(position.Param[1].ToString(), StringComparison.Ordinal);
                    while (p-- > 1 && pm > -1)
                        pm = sContext.Substring(0, pm).LastIndexOf(position.Param[1].ToString(), StringComparison.Ordinal);

                    if (pm > -1)
                    {
                        position.Value = from + pm + position.Offset;
                        switch (shift)
                        {
                            case ShiftCode.BeforeMark:
                                position.Value--;
                                break;
                            // OnMark and AfterMark are measured from the end of the last
                            // occurrence (pl), not from the n-th one, and they ignore Offset.
                            case ShiftCode.OnMark:
                                position.Value = from + pl + position.Param[1].ToString().Length;
                                break;
                            case ShiftCode.AfterMark:
                                position.Value = from + pl + position.Param[1].ToString().Length + 1;
                                break;
                        }
                        return position.Value >= from - 1 && position.Value <= to;
                    }
                    return false;

                case SeekCode.Until:
                    string matel = position.Param[1].ToString();
                    p = Math.Min(to, sData.Length - 1);
                    while (p >= from)
                    {
                        // Until scans from 'to' back towards 'from' and stops on the first
                        // character that belongs to the Param[1] set. Unlike Eval, it reads sData
                        // directly, so 'to' is cut to the last index.
                        if (matel.IndexOf(sData[p]) > -1)
                        {
                            switch (shift)
                            {
                                case ShiftCode.BeforeMark:
                                    position.Value = p - 1 + position.Offset;
                                    break;
                                case ShiftCode.OnMark:
                                    position.Value = p + position.Offset;
                                    break;
                                case ShiftCode.AfterMark:
                                    position.Value = p + 1 + position.Offset;
                                    break;
                                case ShiftCode.IncludeMark:
                                    position.Value = p + position.Offset;
                                    break;
                            }
                            // Returns true as soon as a character matches, without checking the
                            // shifted Value against the window.
                            return true;
                        }
                        p--;
                    }
                    return false;

                // Scans backward from to - 1, one position earlier than Until, for the first
                // character that is not in the Param[1] set. OnMark and AfterMark both point just
                // after that character.
                case SeekCode.While:
                    string matej = position.Param[1].ToString(); ;
                    p = Math.Min(to - 1, sData.Length - 1);
                    while (p >= from)
                    {
                        if (matej.IndexOf(sData[p]) == -1)
                        {
                            switch (shift)
                            {
                                case ShiftCode.BeforeMark:
                                    position.Value = p - 1 + position.Offset;
                                    break;
                                case ShiftCode.OnMark:
                                    position.Value = p + 1 + position.Offset;
                                    break;
                                case ShiftCode.AfterMark:
                                    position.Value = p + 1 + position.Offset;
                                    break;
                                case ShiftCode.IncludeMark:
                                    position.Value = p + position.Offset;
                                    break;
                            }
                            return true;
                        }
                        p--;
                    }
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Forward search over the window from..to of sData, driven by pos.Code. It stores the
        /// chosen index in pos.Value and the index where the next search should resume in
        /// pos.After. Returns whether the raw hit lay inside the window. Most branches clamp Value
        /// to from - 1..to even when they return false.
        /// </summary>
        public static bool Eval(string sData, object context, Position pos, int from, int to, ShiftCode shift, int defaut)
        {
            // Value starts as the caller's default, so a failed window or an unmatched mark leaves
            // defaut in place.
            pos.Value = defaut;
            bool fStatus = false;
            int remains = to - from + 1;
            for (; from > sData.Length - remains; remains--) ;
            if (remains <= 0 || from < 0 || to < 0)
                return false;

            string sContext;
            int p = 0;
            Zone fzone;
            switch (pos.Code)
            {
                case SeekCode.None:
                    // With no seek code, the position is the window end for BeforeMark or
                    // IncludeMark and the window start otherwise. This always succeeds.
                    if (shift == ShiftCode.BeforeMark || shift == ShiftCode.IncludeMark)
                        pos.After = (pos.Value = to) + 1;
                    else
                        pos.After = (pos.Value = from) + 1;
                    return true;

                case SeekCode.Fixed:
                    // Counts forward from from. Success allows from - 1, so BeforeMark with Offset
                    // 0 is valid. Values past to are cut back to to after the status has been
                    // recorded.
                    pos.Value = from + pos.Offset;
                    if (shift == ShiftCode.BeforeMark || shift == ShiftCode.IncludeMark)
                        pos.Value--;
                    fStatus = pos.Value >= from - 1 && pos.Value <= to;
                    if (pos.Value > to) pos.Value = to;
                    pos.After = pos.Value + 1;
                    return fStatus;

                case SeekCode.End:
                    // Counts from to, so Offset is expected to be zero or negative. For example,
                    // to 9 with Offset -2 gives Value 7 and After 8.
                    pos.After = (pos.Value = to + pos.Offset) + 1;
                    return pos.Value > from - 1 && pos.Value <= to;

                case SeekCode.Mark:
                case SeekCode.ActionMark:
                    // Padded quoted fields use IndexOfQp so that separators inside quotes are
                    // skipped. Both branches leave p relative to from.
                    if (pos.Padded && pos.Quoted)
                        p = IndexOfQp(sData.Substring(from, remains), pos.Param[1].ToString());
                    else
                    {
                        p = sData.IndexOf(pos.Param[1].ToString(), from, remains, StringComparison.Ordinal);
                        if (p != -1) p -= from;
                    }

                    // With BeforeMark, a missing mark does not fail but is treated as found at
                    // index to. For example, from 0 and to 9 give Value 8, which takes the rest of
                    // the window.
                    if (p == -1 && shift == ShiftCode.BeforeMark)
                        p = to;
                    if (p > -1)
                    {
                        p += from + pos.Offset;
                        // Worked example with "key=value", from 0, to 8 and mark "=": p is 3.
                        // BeforeMark gives Value 2 and After 4, OnMark gives 3 and 4, IncludeMark
                        // gives 3 and 4, and AfterMark gives 4 and 4. After always lands past the
                        // mark.
                        switch (shift)
                        {
                            case ShiftCode.BeforeMark:
                                pos.Value = p - 1;
                                pos.After = p + pos.Param[1].ToString().Length;
                                fStatus = p >= from && p <= to;
                                break;
                            case ShiftCode.OnMark:
                                pos.Value = p;
                                pos.After = p + pos.Param[1].ToString().Length;
                                fStatus = p >= from && p <= to;
                                break;
                            case ShiftCode.IncludeMark:
                                pos.Value = p + pos.Param[1].ToString().Length - 1;
                                pos.After = pos.Value + 1;
                                fStatus = pos.Value >= from && pos.Value <= to;
                                break;
                            case ShiftCode.AfterMark:
                                pos.Value = p + pos.Param[1].ToString().Length;
                                pos.After = pos.Value;
                                fStatus = pos.Value >= from && pos.Value <= to;
                                break;
                        }
                        // The clamp runs after the status has been computed, so a hit outside the
                        // window still returns false, but Value stays usable by callers.
                        pos.Value = Math.Max(from - 1, Math.Min(to, pos.Value));
                    }
                    return fStatus;

                // Looks for Param[1] first and then for Param[2] after the end of Param[1]. Value
                // and After are derived from the Param[2] hit in the same way as for Mark.
                case SeekCode.Cascade:
                    string sky = sData.Substring(from, remains);
                    int p2 = -1;
                    if (pos.Padded && pos.Quoted)
                    {
                        if ((p = IndexOfQp(sky, pos.Param[1].ToString())) > -1)
                            p2 = IndexOfQp(sky.Substring(p + pos.Param[1].ToString().Length), pos.Param[2].ToString());
                    }
                    else if ((p = sky.IndexOf(pos.Param[1].ToString(), StringComparison.Ordinal)) > -1)
                        p2 = sky.IndexOf(pos.Param[2].ToString(), p + pos.Param[1].ToString().Length, StringComparison.Ordinal);

                    if (p2 > -1)
                    {
                        p2 += from + pos.Offset;
                        switch (shift)
                        {
                            case ShiftCode.BeforeMark:
                                pos.Value = p2 - 1;
                                pos.After = p2 + pos.Param[2].ToString().Length;
                                break;
                            case ShiftCode.OnMark:
                                pos.Value = p2;
                                // Uses the length of Param[2], the mark that was matched, like the
                                // other Cascade branches.
                                pos.After = p2 + pos.Param[2].ToString().Length;
                                break;
                            case ShiftCode.IncludeMark:
                                pos.Value = p2 + pos.Param[2].ToString().Length - 1;
                                pos.After = pos.Value + 1;
                                break;
                            case ShiftCode.AfterMark:
                                pos.Value = p2 + pos.Param[2].ToString().Length;
                                pos.After = pos.Value;
                                break;
                        }
                        // The status checks the raw Param[2] index before any shift or clamp.
                        fStatus = p2 >= from && p2 <= to;
                        pos.Value = Math.Max(from - 1, Math.Min(to, pos.Value));
                    }
                    return fStatus;

                // Finds the n-th occurrence of Param[1], where Param[2] is n. The search steps
                // past each hit except the last. For example, "a;b;c" with ";" and n 2 hits 1,
                // moves to 2, then hits 3. A count of zero or less never searches, so p stays 0
                // and the window start is used.
                case SeekCode.nMark:
                    if (from > to) return false;

                    int count = VariantHelper.VariantToInt(pos.Param[2]);
                    string sky2 = sData.Substring(from, remains);
                    while (count-- > 0 && (p = sky2.IndexOf(pos.Param[1].ToString(), p, StringComparison.Ordinal)) > -1)
                    {
                        if (count > 0)
                            p += pos.Param[1].ToString().Length;
                    }
                    if (p > -1)
                    {
                        // Any found occurrence counts as success, with no range test before the
                        // clamp.
                        fStatus = true;
                        p += from + pos.Offset;
                        switch (shift)
                        {
                            case ShiftCode.BeforeMark:
                                pos.Value = p - 1;
                                pos.After = p + pos.Param[1].ToString().Length;
                                break;
                            case ShiftCode.OnMark:
                                pos.Value = p;
                                pos.After = p + pos.Param[1].ToString().Length;
                                break;
                            case ShiftCode.IncludeMark:
                                pos.Value = p + pos.Param[1].ToString().Length - 1;
                                pos.After = pos.Value + 1;
                                break;
                            case ShiftCode.AfterMark:
                                pos.Value = p + pos.Param[1].ToString().Length;
                                pos.After = pos.Value;
                                break;
                        }
                        pos.Value = Math.Max(from - 1, Math.Min(to, pos.Value));
                    }
                    return fStatus;

                // Moves forward to the first character in the Param[1] set. After is placed just
                // past that character. When no character matches, Value becomes to - Offset and
                // the call still returns true, so the rest of the window is taken.
                case SeekCode.Until:
                    string matchl = pos.Param[1].ToString();
                    p = from;
                    while (p <= to && p < sData.Length)
                    {
                        if (matchl.IndexOf(sData[p]) > -1)
                        {
                            switch (shift)
                            {
                                case ShiftCode.BeforeMark:
                                    pos.Value = p - 1 + pos.Offset;
                                    break;
                                case ShiftCode.OnMark:
                                case ShiftCode.AfterMark:
                                case ShiftCode.IncludeMark:
                                    pos.Value = p + pos.Offset;
                                    break;
                            }
                            pos.Value = Math.Max(from - 1, Math.Min(to, pos.Value));
                            pos.After = p + 1 + pos.Offset;
                            return true;
                        }
                        p++;
                    }
                    pos.Value = to - pos.Offset;
                    pos.After = pos.Value;
                    return true;

                // Skips the run of characters that belong to the Param[1] set and stops on the
                // first one outside it. The not-found handling is the same as for Until.
                case SeekCode.While:
                    string matchj = pos.Param[1].ToString();
                    p = from;
                    while (p <= to && p < sData.Length)
                    {
                        if (matchj.IndexOf(sData[p]) == -1)
                        {
                            switch (shift)
                            {
                                case ShiftCode.BeforeMark:
                                    pos.Value = p - 1 + pos.Offset;
                                    break;
                                case ShiftCode.OnMark:
                                case ShiftCode.AfterMark:
                                case ShiftCode.IncludeMark:
                                    pos.Value = p + pos.Offset;
                                    break;
                            }
                            pos.Value = Math.Max(from - 1, Math.Min(to, pos.Value));
                            // A clamped Value of -1 is raised to 0. When Value is 0, After is also
                            // 0, so nothing at the window start is consumed.
                            if (pos.Value < 0) pos.Value = 0;
                            pos.After = (pos.Value == 0 ? 0 : p + 1 + pos.Offset);
                            return true;
                        }
                        p++;
                    }
                    pos.Value = to - pos.Offset;
                    pos.After = pos.Value;
                    return true;

                // Starts right after a previously evaluated zone. Param[1] names the zone in the
                // Block passed as context. Any lookup failure, or a context that is not a Block,
                // leaves fzone null and the call fails.
                case SeekCode.Follow:
                    fzone = null;
                    try
                    {
                        if (context is Block)
                            fzone = (context as Block).Zones[(string)pos.Param[1]];
                    }
                    catch (Exception)
                    {
                    }
                    // The zone must start inside the window. Its end may be one before its start,
                    // so an empty zone is still accepted.
                    fStatus = fzone != null && fzone.Start.Value >= from && fzone.End.Value >= fzone.Start.Value - 1;
                    if (fStatus)
                    {
                        p = fzone.End.Value + 1 + pos.Offset;
                        if (p >= from && p <= to)
                        {
                            pos.Value = p;
                            pos.After = pos.Value + 1;
                            return true;
                        }
                    }
                    return false;

            }
            return false;
        }
        #endregion

        #region UnFlag and Flag (AsFlag2 and UnFlag2)
        /// <summary>
        /// Makes s printable: the OS newline becomes "{CRLF}" and each control character 0–31
        /// becomes its CharSymbols name. The newline is replaced first so that a CR/LF pair yields
        /// one token rather than "{CR}{LF}".
        /// </summary>
        public static string AsFlag2(this string s)
        {
            // A literal backslash-zero is rewritten to "\0920" so that UnFlag2's \NNN decoding
            // cannot read it as a code. For example, "\031" becomes "\092031" and comes back as
            // "\031".
            if (s.Length > 0)
                s = s.Replace(@"\0", @"\0920");

            s = s.Replace(Environment.NewLine, "{CRLF}");

            for (int i = 0; i < 32; i++)
                s = s.Replace(string.Empty + (char)i, CharSymbols[i]);

            return s;
        }

        public static string UnFlag2(this string s)
        {
            // Text without a backslash or brace cannot hold any token, so it is returned
            // unchanged.
            if (s.IndexOfAny(new[] { '\\', '{' }) < 0) return s;

            // Decodes both the \NNN codes and the {NAME} symbols for codes 0–31. "\092" is
            // restored to a backslash only after this loop, so escaped backslashes are not decoded
            // as codes.
            for (int i = 0; i < 32; i++)
            {
                string xx = string.Empty + (char)i;
                s = s.Replace(CodeStrings[i], xx);
                s = s.Replace(CharSymbols[i], xx);
            }
            s = s.Replace("{CRLF}", Environment.NewLine);
            s = s.Replace(@"\092", @"\");
            return s;
        }
        #endregion

        #region Localize
        /// <summary>
        /// Picks the '|'-separated variant at the given language index and trims it. For example,
        /// with "A|B|||C", index 1 gives "B" and index 4 gives "C". An index past the last part
        /// throws.
        /// </summary>
        public static string Localize(this string str, int language)
        {
            return str.Split('|')[language].Trim();
        }

        /// <summary>
        /// Counts non-overlapping ordinal occurrences: "aaaa" with "aa" gives 2, because each
        /// search resumes after the previous match.
        /// </summary>
        public static int Occurences(this string dans, string de)
        {
            int occurences = 0;
            int ipos = 0;

            while ((ipos = dans.IndexOf(de, ipos, StringComparison.Ordinal)) >= 0)
            {
                occurences++;
                ipos += de.Length;
                if (ipos >= dans.Length)
                    break;
            }
            return occurences;
        }

        /// <summary>
        /// Safe substring over an inclusive from..to range, with nData as the data length. A
        /// negative from is raised to 0, and an empty range or a from at or past nData gives "". A
        /// to at or beyond the last index returns the whole tail. Any other out-of-range case is
        /// caught and returns "".
        /// </summary>
        public static string GetDataChars(string sData, int nData, int from, int to)
        {
            if (from < 0)
                from = 0;
            else if (from >= nData || to < from)
                return string.Empty;

            if (to >= nData - 1)
                return sData.Substring(from);

            try
            {
                return sData.Substring(from, to - from + 1);
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region Data transformations
        public static void TransNop(ref string t)
        {
        }

        public static void TransTrim(ref string t)
        {
            t = t.Trim(new[] { ' ', '\t', '\u8140' });
        }

        /// <summary>
        /// Repeatedly strips one outer pair whose opening and closing characters sit at the same
        /// index of the two lists. For example, "[(x)]" becomes "x". A mismatched pair, or a string
        /// shorter than 2, stops the loop.
        /// </summary>
        public static void TransUnbound(ref string t)
        {
            while (t.Length > 0)
            {
                int l = t.Length;
                if (l < 2) break;
                int pos = "|\"{'[(<«".IndexOf(t[0]);
                if (pos == -1 || "|\"}'])>»".IndexOf(t[l - 1]) != pos) break;
                t = t.Substring(1, t.Length - 2);
            }
        }

        /// <summary>
        /// Replaces each control character (below space) with a space, so the length and positions
        /// of the other characters are kept.
        /// </summary>
        public static void TransClean(ref string t)
        {
            t = t.Aggregate(string.Empty, (current, c) => current + (c >= ' ' ? c : ' '));
        }

        /// <summary>
        /// Replaces each character at or above 128 with a space, keeping the length.
        /// </summary>
        public static void TransCleanExt(ref string t)
        {
            t = t.Aggregate(string.Empty, (current, c) => current + (c < 128 ? c : ' '));
        }

        /// <summary>
        /// Replaces each listed punctuation or symbol character with a space, keeping the length.
        /// </summary>
        public static void TransCleanSign(ref string t)
        {
            t = t.Aggregate(string.Empty,
                (current, c) => current + ("&~#\"\\'{([-|`_^@)]°=+}¨%*!§:/;.,?<>".IndexOf(c) < 0 ? c : ' '));
        }

        /// <summary>
        /// Removes control characters outright, so the string can get shorter, unlike TransClean.
        /// </summary>
        public static void TransWipe(ref string t)
        {
            t = t.Where(c => c >= ' ').Aggregate(string.Empty, (current, c) => current + c);
        }

        /// <summary>
        /// Removes each character at or above 128, so the string can get shorter.
        /// </summary>
        public static void TransWipeExt(ref string t)
        {
            t = t.Where(c => c < 128).Aggregate(string.Empty, (current, c) => current + c);
        }

        /// <summary>
        /// Removes the same punctuation and symbol set that TransCleanSign blanks.
        /// </summary>
        public static void TransWipeSign(ref string t)
        {
            var i =
                t.Where(c => "&~#\"\\'{([-|`_^@)]°=+}¨%*!§:/;.,?<>".IndexOf(c) < 0)
                    .Aggregate(string.Empty, (current, c) => current + c);
            t = i;
        }

        /// <summary>
        /// Encodes to C-like escapes: backslashes become "\092" first, then each control character
        /// becomes "\" plus its three-digit decimal code. For example, a tab becomes "\009".
        /// Escaping backslashes first lets TransFromC tell text that already looked like a code
        /// apart from real codes.
        /// </summary>
        public static void TransToC(ref string t)
        {
            t = t.Replace(@"\", @"\092");
            for (int i = 0; i < 32; i++)
                t = t.Replace(CharStrings[i], CodeStrings[i]);
        }

        /// <summary>
        /// Inverse of TransToC. Codes are decoded before "\092", so "\092009" comes back as the
        /// literal text "\009" rather than a tab.
        /// </summary>
        public static void TransFromC(ref string t)
        {
            for (int i = 0; i < 32; i++)
                t = t.Replace(CodeStrings[i], CharStrings[i]);
            t = t.Replace(@"\092", @"\");
        }

        /// <summary>
        /// Display labels for the transform array, at the same indices. Each is split by Localize:
        /// index 0 is English, 1 is French and 4 is Spanish, while 2 and 3 are empty. Entry 0 is a
        /// blank label for TransNop.
        /// </summary>
        public static string[] transforms = new[]
                                                {" ", 
                "Delete opening/closing couple" + "|" + "Supprimer la paire ouvrant/fermant" + "|||" +"Eliminar par de apertura/cierre",
                "Delete start/end spaces" + "|" + "Supprimer les espaces de début/fin" + "|||" + "Eliminar espacios inicio/fin", 
                "Clear non-printable characters" + "|" + "Effacer les caractères non-imprimables" + "|||" + "Limpiar caracteres no imprimibles",
                "Clear extended characters" + "|" + "Effacer les caractères étendus" + "|||" + "Limpiar caracteres extendidos",
                "Convert non-printable characters" + "|" + "Convertir les caractères non-imprimables" + "|||" + "Convertir caracteres no imprimibles",
                "Interpret ASCII codes" + "|" + "Interpreter les codes ASCII" + "|||" + "Interpretar códigos ASCII",
                "Clear punctuation and symbols" + "|" + "Effacer la ponctuation et les symboles" + "|||" + "Limpiar símbolos y puntuación",
                "Delete non-printable characters" + "|" + "Supprimer les caractères non-imprimables" + "|||" + "Eliminar caracteres no imprimibles",
                "Delete extended characters" + "|" + "Supprimer les caractères étendus" + "|||" + "Eliminar caracteres extendidos",
                "Delete punctuation and symbols" + "|" + "Supprimer la ponctuation et les symboles" + "|||" + "Eliminar símbolos y puntuación"
        };

        /// <summary>
        /// Transformation steps at the same indices as the transforms labels. Adding, removing or
        /// reordering an entry here requires the same change there.
        /// </summary>
        public static SubTrans[] transform = new SubTrans[]{
                                              TransNop,
                                              TransUnbound,
                                              TransTrim,
                                              TransClean,
                                              TransCleanExt,
                                              TransToC,
                                              TransFromC,
                                              TransCleanSign,
                                              TransWipe,
                                              TransWipeExt,
                                              TransWipeSign
                                };
        #endregion

        #region private data
        /// <summary>
        /// One-character strings for codes 0–31, filled by the static constructor.
        /// </summary>
        private static readonly string[] CharStrings;

        /// <summary>
        /// Escape strings "\000" to "\031", filled by the static constructor and indexed by
        /// character code.
        /// </summary>
        private static readonly string[] CodeStrings;

        /// <summary>
        /// Brace-wrapped names for codes 0–31, in code order, used by AsFlag2 and UnFlag2.
        /// </summary>
        private static readonly string[] CharSymbols = new[]
        {
            "{NUL}", "{SOH}", "{STX}", "{ETX}", "{EOT}", "{ENQ}", "{ACK}", "{BEL}", "{BS}", "{TAB}", "{LF}", "{VT}", "{FF}", "{CR}", "{SO}", "{SI}",
            "{DLE}", "{DC1}", "{DC2}", "{DC3}", "{DC4}", "{NAK}", "{SYN}", "{ETB}", "{CAN}", "{EM}", "{SUB}", "{ESC}", "{FS}", "{GS}", "{RS}", "{US}"
        };

        /// <summary>
        /// Characters that IndexOfQp treats as quotes: the ASCII double quote plus other
        /// double-quote-like characters. Opening and closing quotes are not paired.
        /// </summary>
        public static string quotes = "\"" + "“”„‟″‶〃〝〞〟" + "＂";

        public static int countryCode;

        public static int product;
        #endregion

        /// <summary>
        /// Builds the two code-indexed tables. Field initializers such as CharSymbols and quotes
        /// have already run when this body executes.
        /// </summary>
        static Core()
        {
            CharStrings = new string[32];
            for (int i = 0; i < 32; i++)
                CharStrings[i] = new string((char)i, 1);

            CodeStrings = new string[32];
            for (int i = 0; i < 32; i++)
                CodeStrings[i] = @"\" + i.ToString("000");
        }

        #region XML Node Misc.
        /// <summary>
        /// One-based position of n among all its siblings. PreviousSibling also returns text,
        /// comment and other nodes, so they count toward the rank too.
        /// </summary>
        public static int Rank(this XmlNode n)
        {
            int rank = 1;
            while ((n = n.PreviousSibling) != null) rank++;
            return rank;
        }

        /// <summary>
        /// Removes one trailing copy of suffixToRemove, compared with the given rule. A null input
        /// or suffix returns the input unchanged.
        /// </summary>
        public static string TrimEnd(this string input, string suffixToRemove, StringComparison comparisonType)
        {
            if (input != null && suffixToRemove != null && input.EndsWith(suffixToRemove, comparisonType))
                return input.Substring(0, input.Length - suffixToRemove.Length);

            return input;
        }
        #endregion
    }
}
