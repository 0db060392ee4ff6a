/*
 * Provides text filters, each Filtration being one chosen transform: tab expansion, OEM or
 * special-encoding re-decoding, search-and-replace, or XML entity decoding. Setting Code
 * configures everything else at once: the display name, a fresh parameter array with its defaults,
 * the Convert delegate and LineMode. Each transform returns its input untouched when the filter is
 * inactive, and writes its result both to the ref string and as the return value. Serialize and
 * DeSerialize store the code, then the parameter values, then the active flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DorvaRia.Enums;
using DorvaRia.Properties;

namespace DorvaRia
{
    public class Filtration
    {
        /// <summary>
        /// s is passed by ref so a transform can update it in place; originalBytes is read only by
        /// the UTF-8 option of FSpecialEncoding.
        /// </summary>
        public delegate string Conversion(ref string s, byte[] originalBytes = null);

        private const byte ClassVersion = 1;
        private const string EndOfFileString = "{EOF}";
        private const string BeginOfFileString = "{BOF}";

        /// <summary>
        /// Tokens a search text can use for characters that are hard to type; they apply only when
        /// the whole search item equals a token, and only on the search side.
        /// </summary>
        private readonly Dictionary<string, string> _specialCharacters = new Dictionary<string, string>()
                                                                              {
                                                                                  {"{TAB}", "\t"},
                                                                                  {"{CRLF}", "\r\n"},
                                                                                  {"{CR}", "\r"},
                                                                                  {"{LF}", "\n"}
                                                                              };

        private FiltrationIndex _code;
        public FiltrationIndex Code
        {
            get { return _code; }
            set
            {
                // There is no default case, so an unknown code leaves Name, Params, Convert and
                // LineMode as they were.
                switch (_code = value)
                {
                    case FiltrationIndex.TabToSpaces:
                        Name = Resources.TabToSpacesText;
                        Params = new[]
                                     {
                                         new Parameter(
                                             Resources.NumberOfSpacesText, 0, 99, 8, 8)
                                     };
                        Convert = FTabToSpaces;
                        // This is the filter set with LineMode true; its tab stops are counted
                        // from the start of the string.
                        LineMode = true;
                        break;
                    case FiltrationIndex.OEMtoAnsi:
                        Name = Resources.OemCharsetToAnsiText;
                        Params = new Parameter[0];
                        Convert = FOeMtoAnsi;
                        LineMode = false;
                        break;
                    case FiltrationIndex.SpecialEncoding:
                        Name = Resources.DecodeFileText;
                        Params = new[]
                                     {
                                         new Parameter(
                                             Resources.FromFollowingEncodingText, 2, 2,
                                             new[] {Resources.Utf7Text, Resources.Utf8Text, Resources.UnicodeText, Resources.ReversedUnicodeText})
                                     };
                        Convert = FSpecialEncoding;
                        LineMode = false;
                        break;
                    case FiltrationIndex.XSFtoText:
                        Name = Resources.XsfToTextFileText;
                        Params = new[]
                                     {
                                         new Parameter(
                                             Resources.FormatText, 0, 0,
                                             new[] {Resources.AssignmentsText, Resources.FormLayoutText})
                                     };
                        Convert = FXsFtoText;
                        LineMode = false;
                        break;   
                    case FiltrationIndex.StringToString:
                        Name = Resources.ReplaceText;
                        Params = new[]
                                     {
                                         new Parameter(
                                             Resources.SearchText, string.Empty),
                                         new Parameter(
                                             Resources.ReplaceWithText, string.Empty)
                                     };
                        Convert = FStringToString;
                        LineMode = false;
                        break;
                    case FiltrationIndex.XMLtoText:
                        Name = Resources.XmlEntitiesToText;
                        Params = new Parameter[0];
                        Convert = FXmLtoText;
                        LineMode = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Matches a list header made of "((list", one separator character and "))="; the separator
        /// sits at index 6 and the items start at index 10.
        /// </summary>
        private static readonly Regex Liste = new Regex("\\(\\(list.\\)\\)=");
        
        public string Name { get; private set; }

        public Parameter[] Params { get; set; }

        public bool Active { get; set; }

        public bool LineMode { get; set; }

        public Conversion Convert { get; set; }

        public Filtration() { }

        /// <summary>
        /// Code is set first because its setter builds a new Params array. The values are then
        /// copied into it by position, so this filter gets its own Parameter objects.
        /// </summary>
        public Filtration(Filtration that)
        {
            Code = that.Code;
            for (var p = 0; p < Params.Length; p++ )
                Params[p].Value = that.Params[p].Value;
            Active = that.Active;
        }

        public Filtration(FiltrationIndex code)
        {
            Code = code;
        }

        public string Summary(int indent)
        {
            return string.Empty;
        }

        public void Serialize(BinaryWriter w)
        {
            // DeSerialize reads this byte back and ignores it.
            w.Write(ClassVersion);
            w.Write((int) _code);
            // Values are written in Params order, which DeSerialize relies on after it rebuilds
            // Params from the code.
            foreach (var p in Params)
            {
                switch (p.DataType)
                {
                    case ParameterType.Number:
                        Variant.Write(w, System.Convert.ToInt32(p.Value));
                        break;
                    case ParameterType.Control:
                        Variant.Write(w, (string)p.Value);
                        break;
                    case ParameterType.ControlValue:
                        Variant.Write(w, (string)p.Value);
                        break;
                    case ParameterType.Pick:
                        Variant.Write(w, System.Convert.ToInt16(p.Value));
                        break;
                    case ParameterType.Text:
                        Variant.Write(w, (string)p.Value);
                        break;
                    case ParameterType.ZoneName:
                        Variant.Write(w, (string)p.Value);
                        break;
                }
            }
            // Active is stored as a 16-bit -1 or 0, and any non-zero value reads back as true.
            w.Write((short) (Active ? -1 : 0));
        }

        public void DeSerialize(BinaryReader r)
        {
            r.ReadByte();
            // Setting Code first recreates Params with that code's defaults, so the values read
            // next land in a matching array.
            Code = (FiltrationIndex) r.ReadInt32();
            foreach (var p in Params)
                p.Value = Variant.Read(r);
            Active = r.ReadInt16() != 0;
        }

        /// <summary>
        /// Replaces each tab with spaces up to the next multiple of the size, so a tab that falls
        /// on a stop still adds a full width. With size 4, "ab\tc" gets 2 spaces after "ab", and
        /// "abcd\tx" gets 4. Size 0 deletes tabs, and size 1 turns each tab into one space.
        /// </summary>
        public string FTabToSpaces(ref string s, byte[] originalBytes = null)
        {
            if (!Active) return s;
            if (s.Length == 0) return s;
            var tailleTab = 0;
            try
            {
                tailleTab = VariantHelper.VariantToInt(Params[0].Value);
            }
            catch (Exception) { }
            if (tailleTab == 0)
            {
                s = s.Replace("\t", string.Empty);
                return s;
            }
            if (tailleTab == 1)
            {
                s = s.Replace('\t', ' ');
                return s;
            }
            var ad = s.Split(('\t'));
            var expanded = string.Empty;
            var last = ad.Length - 1;
            for (var i = 0; i < last; i++)
            {
                expanded += ad[i];
                expanded += new string(' ', tailleTab - (expanded.Length % tailleTab));
            }
            s = (expanded + ad[last]);
            return s;
        }

        /// <summary>
        /// Re-decodes the UTF-16LE bytes of s with the current culture's OEM code page.
        /// </summary>
        public string FOeMtoAnsi(ref string s, byte[] originalBytes = null)
        {
            if (!Active) return s;
            if (s.Length == 0) return s;
            var o = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
            s = o.GetString(Encoding.Unicode.GetBytes(s));
            return s;
        }

        /// <summary>
        /// The parameter picks the option: 0 re-decodes as UTF-7; 1 decodes originalBytes as UTF-8
        /// in place of s; 2 strips a leading U+FEFF mark; 3 handles byte-swapped text.
        /// </summary>
        public string FSpecialEncoding(ref string s, byte[] originalBytes = null)
        {
            if (!Active) return s;
            if (s.Length == 0) return s;
            switch (VariantHelper.VariantToInt(Params[0].Value))
            {
                case 0:
                    s = Encoding.UTF7.GetString(Encoding.Unicode.GetBytes(s)).TrimEnd(new[] {'\0'});
                    break;
                case 1:
                    s = Encoding.UTF8.GetString(originalBytes).TrimEnd(new[] { '\0' });
                    break;
                case 2:
                    if (s[0] == 0xFEFF)
                        s = s.TrimStart(new[] {'\xFEFF'});
                    break;
                // Big-endian text read as little-endian shows its mark as U+FFFE. Re-reading the
                // bytes as big-endian swaps each pair, so 'A' seen as U+4100 gives bytes 00 41 and
                // becomes U+0041.
                case 3:
                    if (s[0] == 0xFFFE)
                        s = s.TrimStart(new[] {'\xFFFE'});
                    s = Encoding.BigEndianUnicode.GetString(Encoding.Unicode.GetBytes(s));
                    break;
            }
            return s;
        }

        /// <summary>
        /// Applies one or more search/replace pairs in order, each one to the result of the
        /// previous.
        /// </summary>
        public string FStringToString(ref string s, byte[] originalBytes = null)
        {
            if (!Active) return s;
            //Tête de liste
            var inputText = Params[0].Value as string;
            if (inputText == null) return s;
            var compileInput = new List<string>();
            if (Liste.IsMatch(inputText))
            {
                // Example: "((list|))=a|b" gives the items a and b.
                compileInput = inputText.Substring(10).Split(inputText[6]).ToList();
            }
            else
            {
                compileInput.Add(inputText);
            }

            var inputReplace = Params[1].Value as string;
            if (inputReplace == null) return s;
            var compileReplace = new List<string>();
            if (Liste.IsMatch(inputReplace))
            {
                compileReplace = inputReplace.Substring(10).Split(inputReplace[6]).ToList();
            }
            else
            {
                compileReplace.Add(inputReplace);
            }
            // With several search items, a single replacement serves them all; otherwise missing
            // replacements become empty strings, which delete those matches. Extra replacements
            // are ignored, and the else binds to the inner if.
            if (compileInput.Count >1)
                if (compileReplace.Count == 1)
                    while(compileReplace.Count < compileInput.Count)
                        compileReplace.Add(compileReplace[0]);
                else
                    while (compileReplace.Count < compileInput.Count)
                        compileReplace.Add(string.Empty);

            for (int s1 = 0; s1 < compileInput.Count; s1++)
            {
                #region EOF

                // {EOF} is tested first, so a search holding both tokens is handled as an
                // end-of-text rule.
                if (compileInput[s1].Contains(EndOfFileString))
                {
                    int in1 = compileReplace[s1].IndexOf(EndOfFileString);
                    // When both sides hold {EOF}, the search text before {EOF} is found at its
                    // last occurrence. Everything from there to the end is replaced by the
                    // replacement text before {EOF}. Example: search "END{EOF}", replace
                    // "FIN{EOF}": "x END y END" becomes "x END y FIN".
                    if (in1 != -1)
                    {
                        int in2 = compileInput[s1].IndexOf(EndOfFileString);
                        string sh2 = compileInput[s1].Remove(in2);
                        int ins1 = s.LastIndexOf(sh2);
                        string sh1 = compileReplace[s1].Remove(in1);
                        if (ins1 != -1)
                        {
                            s = s.Remove(ins1);
                            s = s + sh1;
                        }

                    }
                    else
                    {
                        // Without {EOF} in the replacement, the whole replacement is appended.
                        s = s + compileReplace[s1];
                    }
                }
                #endregion
                #region BOF

                else if(compileInput[s1].Contains(BeginOfFileString))
                {
                    int in1 = compileReplace[s1].LastIndexOf(BeginOfFileString);
                    // When both sides hold {BOF}, the search text after {BOF} must begin s, and it
                    // is swapped for the replacement text after {BOF}. Example: search "{BOF}AB",
                    // replace "{BOF}Z": "ABC" becomes "ZC".
                    if (in1 != -1)
                    {
                        in1 += BeginOfFileString.Length;
                        int in2 = compileInput[s1].LastIndexOf(BeginOfFileString) + BeginOfFileString.Length;
                        string sh2 = compileInput[s1].Remove(0, in2);
                        int ins1 = s.IndexOf(sh2);
                        string sh1 = compileReplace[s1].Remove(0, in1);
                        if (ins1 == 0)
                        {
                            s = s.Remove(0, sh2.Length);
                            s = sh1 + s;
                        }

                    }
                    else
                    {
                        // Without {BOF} in the replacement, the whole replacement is prepended.
                        s = compileReplace[s1] + s;
                    }
                }
                #endregion BOF

                else 
                {
                    // A search equal to a token such as {TAB} replaces that character, and any
                    // other non-empty search is replaced literally. An empty search is skipped
                    // because string.Replace rejects an empty old value.
                    if (_specialCharacters.ContainsKey(compileInput[s1]))
                        s = s.Replace(_specialCharacters[compileInput[s1]],compileReplace[s1]);
                    else
                        if(compileInput[s1].Length>0)
                            s = s.Replace(compileInput[s1], compileReplace[s1]);
                }
            }
            return s;
        }

        /// <summary>
        /// Decodes only the five predefined XML entities; numeric character references are left as
        /// they are.
        /// </summary>
        public string FXmLtoText(ref string s, byte[] originalBytes = null)
        {
            if (!Active) return s;
            if (s.Length == 0) return s;
            // &amp; is decoded last so "&amp;lt;" becomes "&lt;" and is not decoded twice.
            s = s
                .Replace("&gt;", ">")
                .Replace("&lt;", "<")
                .Replace("&apos;", "'")
                .Replace("&quot;", "\"")
                .Replace("&amp;", "&")
                ;
            return s;
        }

        public string FXsFtoText(ref string s, byte[] originalBytes = null)
        {
            return s;
        }
    }
}
