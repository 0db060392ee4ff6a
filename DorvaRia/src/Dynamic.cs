/*
 * Parses text using marker strings read from a Doc. Assignment sections set named variables,
 * header sections define column names, and table-row sections fill those columns. A break marker
 * or a finished row publishes the collected values through the Miner's owner. Start runs a small
 * state machine: _operation holds the next step, the Cherche* steps find the next section and its
 * kind, and _traitements dispatches on that kind. Terminer or TerminerBlock then moves the cursor
 * _ou to _ensuite and returns to Explorer. _entetepossible carries over from one section to the
 * next and decides whether a header or a table row is accepted.
 */
using System;
using System.Collections.Generic;

namespace DorvaRia
{
    public class Dynamic
    {
        /// <summary>
        /// Signature of each state step; steps take no arguments and work only through the instance
        /// fields.
        /// </summary>
        private delegate void Sub();

        private string _adeb = string.Empty;
        private string _afin = string.Empty;
        private string _asep = string.Empty;
        private string _hdeb = string.Empty;
        private string _hfin = string.Empty;
        private string _break = string.Empty;
        private string _tdeb = string.Empty;
        private string _tfin = string.Empty;
        private string _tsep = string.Empty;
        /// <summary>
        /// Text being scanned; with DoubleRule, each doubled assignment end marker has already
        /// become "\0".
        /// </summary>
        private string _z = string.Empty;
        private string _section = string.Empty;
        /// <summary>
        /// True while a header may come next: a header section is accepted only when it is true,
        /// and a table row only when it is false.
        /// </summary>
        private bool _entetepossible = true;
        private List<string> _entetes = new List<string>();
        private bool _cancelFlag;
        private bool _debExiste;
        private bool _finExiste;
        /// <summary>
        /// _aouH, _aouT and _houT are true when two section kinds share both start and end strings,
        /// so a section of that shape is ambiguous until Distinguer looks inside it.
        /// </summary>
        private bool _aouH;
        private bool _aouT;
        private bool _houT;
        /// <summary>
        /// Section kinds; each value also indexes _traitements, where Rien maps to null and so must
        /// never be dispatched.
        /// </summary>
        private const int Rien = 0;
        private const int Inconnu = 1;
        private const int Affectation = 2;
        private const int Entete = 3;
        private const int Tableau = 4;
        private int _quoi;
        /// <summary>
        /// _ou is the scan cursor, _ensuite the position to resume from after the current section,
        /// and _jusqua the last valid index.
        /// </summary>
        private int _ou;
        private int _ensuite;
        private int _jusqua;
        private int _level;
        private Sub[] _traitements;
        private Sub _operation;
        private Miner _client;
        private Doc _structure;

        public int Start(Miner patron, Doc context, int level, string data, ref bool cancel)
        {
            // The order must match the kind constants, with Distinguer at index 1 for ambiguous
            // sections.
            _traitements = new Sub[] { null, Distinguer, TraiterAffectation, TraiterEntete, TraiterTableau };
            _operation = Explorer;
            _level = level;
            _adeb = context.DynAStart;
            _afin = context.DynAEnd;
            _asep = context.DynASep;
            _hdeb = context.DynHStart;
            _hfin = context.DynHEnd;
            _break = context.DynBreak;
            _tdeb = context.DynTStart;
            _tfin = context.DynTEnd;
            _tsep = context.DynTSep;
            // Only the assignment markers are tested here; Explorer picks its search strategy from
            // these two flags alone.
            _debExiste = _adeb.Length > 0;
            _finExiste = _afin.Length > 0;
            _aouH = (_adeb == _hdeb) && (_afin == _hfin);
            _aouT = (_adeb == _tdeb) && (_afin == _tfin);
            _houT = (_hdeb == _tdeb) && (_hfin == _tfin);
            _cancelFlag = cancel;
            _client = patron;
            _structure = context;
            // DoubleRule treats a doubled assignment end marker as a literal one: it becomes "\0"
            // so searches pass over it, and TraiterAffectation turns it back into a single marker.
            _z = context.DoubleRule ? data.Replace(_afin + _afin, "\0") : data;
            // Empty data gives -1, so the loop never runs.
            _jusqua = _z.Length - 1;
            // Each pass runs one step, and the loop ends only when a step pushes _ou past the end
            // or OnDataReady raises the cancel flag in TerminerBlock.
            while (_ou <= _jusqua && !_cancelFlag)
            {
                _operation();
            }
            _client = null;
            _structure = null;
            // Hands the cancel state back to the caller; the return value is always 0.
            cancel = _cancelFlag;
            return 0;
        }

        /// <summary>
        /// With both assignment markers it searches start and end; without a start marker it
        /// searches end markers only; without an end marker it searches start markers only. With
        /// neither marker, the last assignment wins and ChercheDebutEtDebut is used.
        /// </summary>
        private void Explorer()
        {
            _operation = ChercheDebutEtFin;
            if (!_debExiste) _operation = ChercheFin;
            if (!_finExiste) _operation = ChercheDebutEtDebut;
        }

        /// <summary>
        /// Finds the earliest start marker, then the earliest end marker after it, and takes the
        /// text between them as the section. Example with "[" and "]": at _ou 0 in "x[a=1]y", the
        /// start is at 1, so pos is 2; the end is at 5, the section is "a=1" and _ensuite is 6.
        /// </summary>
        private void ChercheDebutEtFin()
        {
            var prochainelimite = _jusqua + 1;
            var pid = string.Empty;
            var fid = string.Empty;
            Localise(_adeb, _ou, ref prochainelimite, ref pid);
            Localise(_hdeb, _ou, ref prochainelimite, ref pid);
            Localise(_tdeb, _ou, ref prochainelimite, ref pid);
            // A break earlier than every start marker ends the block. Localise wins only when
            // strictly earlier, so a start marker at the same position takes precedence.
            if (Localise(_break, _ou, ref prochainelimite, ref pid))
            {
                _operation = TerminerBlock;
                _ensuite = prochainelimite + _break.Length;
                _entetepossible = true;
                return;
            }
            // No marker is left, and moving _ou past the end stops Start's loop.
            if (pid.Length == 0)
            {
                _ou = _jusqua + 1;
                return;
            }
            var pos = prochainelimite + pid.Length;
            prochainelimite = _jusqua + 1;
            Localise(_afin, pos, ref prochainelimite, ref fid);
            Localise(_hfin, pos, ref prochainelimite, ref fid);
            Localise(_tfin, pos, ref prochainelimite, ref fid);
            // This search starts at _ou but is capped at the end marker found. No break lay before
            // the start marker, so a hit here is a break inside the open section, and it closes
            // the block instead.
            if (Localise(_break, _ou, ref prochainelimite, ref pid))
            {
                _operation = TerminerBlock;
                _ensuite = prochainelimite + _break.Length;
                _entetepossible = true;
                return;
            }
            if (fid.Length == 0)
            {
                _ou = _jusqua + 1;
                return;
            }
            var limite = prochainelimite - 1;
            _ensuite = prochainelimite + fid.Length;
            // An end marker directly after the start gives an empty section, which is skipped.
            if (limite < pos)
            {
                _operation = Terminer;
                return;
            }
            _section = _z.Substring(pos, limite - pos + 1);
            _quoi = Rien;
            // A mismatched pair, such as an assignment start closed by a header end, keeps Rien
            // and is skipped; a pair shared by two kinds gives Inconnu.
            if (pid == _adeb && fid == _afin)
                _quoi = (_aouH || _aouT) ? Inconnu : Affectation;
            if (pid == _hdeb && fid == _hfin)
                _quoi = (_aouH || _houT) ? Inconnu : Entete;
            if (pid == _tdeb && fid == _tfin)
                _quoi = (_aouT || _houT) ? Inconnu : Tableau;
            _operation = _traitements[_quoi];
            // && binds tighter than ||: a header is dropped while headers are not expected, a
            // table row is dropped while they are, and Rien is never dispatched.
            if (_quoi == Entete && !_entetepossible || (_quoi == Tableau && _entetepossible) || _quoi == Rien) 
                _operation = Terminer;
        }

        /// <summary>
        /// Without start markers, a section runs from the cursor to the nearest end marker, and its
        /// kind comes from that end marker alone.
        /// </summary>
        private void ChercheFin()
        {
            var fid = string.Empty;
            var pos = _ou;
            var prochainelimite = _jusqua + 1;
            Localise(_afin, pos, ref prochainelimite, ref fid);
            Localise(_hfin, pos, ref prochainelimite, ref fid);
            Localise(_tfin, pos, ref prochainelimite, ref fid);
            if (Localise(_break, _ou, ref prochainelimite, ref fid))
            {
                _operation = TerminerBlock;
                _ensuite = prochainelimite + _break.Length;
                _entetepossible = true;
                return;
            }
            if (fid.Length == 0)
            {
                _ou = _jusqua + 1;
                return;
            }
            var limite = prochainelimite - 1;
            _ensuite = prochainelimite + fid.Length;
            if (limite < pos)
            {
                _operation = Terminer;
                return;
            }
            _section = _z.Substring(pos, limite - pos + 1);
            // fid is always one of the three end markers here, because a break has already
            // returned, so _quoi is always set.
            if (fid == _afin)
                _quoi = (_aouH || _aouT) ? Inconnu : Affectation;
            if (fid == _hfin)
                _quoi = (_aouH || _houT) ? Inconnu : Entete;
            if (fid == _tfin)
                _quoi = (_aouT || _houT) ? Inconnu : Tableau;
            _operation = _traitements[_quoi];
            if (_quoi == Entete && !_entetepossible || _quoi == Tableau && _entetepossible) 
                _operation = Terminer;
        }

        /// <summary>
        /// Without end markers, a section runs from after one start marker to the next start
        /// marker, and its kind comes from the opening one. Text after the last start marker is
        /// never emitted, because no second marker is found and the scan ends.
        /// </summary>
        private void ChercheDebutEtDebut()
        {
            var prochainelimite = _jusqua + 1;
            var pid = string.Empty;
            var sid = string.Empty;
            Localise(_adeb, _ou, ref prochainelimite, ref pid);
            Localise(_hdeb, _ou, ref prochainelimite, ref pid);
            Localise(_tdeb, _ou, ref prochainelimite, ref pid);
            if (Localise(_break, _ou, ref prochainelimite, ref pid))
            {
                _operation = TerminerBlock;
                _ensuite = prochainelimite + _break.Length;
                _entetepossible = true;
                return;
            }
            if (pid.Length == 0)
            {
                _ou = _jusqua + 1;
                return;
            }
            var pos = prochainelimite + pid.Length;
            prochainelimite = _jusqua + 1;
            Localise(_adeb, pos, ref prochainelimite, ref sid);
            Localise(_hdeb, pos, ref prochainelimite, ref sid);
            Localise(_tdeb, pos, ref prochainelimite, ref sid);
            if (Localise(_break, _ou, ref prochainelimite, ref pid))
            {
                _operation = TerminerBlock;
                _ensuite = prochainelimite + _break.Length;
                _entetepossible = true;
                return;
            }
            if (sid.Length == 0)
            {
                _ou = _jusqua + 1;
                return;
            }
            var limite = prochainelimite - 1;
            // _ensuite stops at the next start marker rather than past it, so that marker opens
            // the following section.
            _ensuite = prochainelimite;
            if (limite < pos)
            {
                _operation = Terminer;
                return;
            }
            _section = _z.Substring(pos, limite - pos + 1);
            if (pid == _adeb)
                _quoi = (_aouH || _aouT) ? Inconnu : Affectation;
            if (pid == _hdeb)
                _quoi = (_aouH || _houT) ? Inconnu : Entete;
            if (pid == _tdeb)
                _quoi = (_aouT || _houT) ? Inconnu : Tableau;
            _operation = _traitements[_quoi];
            if (_quoi == Entete && !_entetepossible || (_quoi == Tableau && _entetepossible) || _quoi == Rien)
                _operation = Terminer;
        }

        /// <summary>
        /// Resumes the scan after the current section without publishing anything.
        /// </summary>
        private void Terminer()
        {
            _operation = Explorer;
            _ou = _ensuite;
        }

        private void TerminerBlock()
        {
            _client.CurrentTargets = _structure.Targets;
            _client.Owner.OnDataReady(ref _cancelFlag);
            if (_structure.AnyBlock.KeepData)
            {
                var pageBreak = _client.Variables["@PAGE_BREAK"];
                if (pageBreak != null) pageBreak.New = false;
            }
            else
            {
                foreach (var v in _client.Variables.Objects)
                    if (v.Level >= _level)
                        v.New = false;
            }
            _ou = _ensuite;
            _quoi = Rien;
            _operation = Explorer;
        }

        /// <summary>
        /// Resolves a section whose marker pair belongs to two kinds. When assignment markers are
        /// shared, any usable _asep separator makes it an assignment. Otherwise a shared
        /// header/table pair follows _entetepossible, and the other cases follow which kind the
        /// assignment markers share with.
        /// </summary>
        private void Distinguer()
        {
            if (_aouH || _aouT)
            {
                // Debite works on a copy, so _section stays whole for the handler that runs next.
                var s = _section;
                var p1 = string.Empty;
                var p2 = string.Empty;
                if (Debite(ref s, _asep, ref p1, ref p2) != 0)
                {
                    _operation = _traitements[_quoi = Affectation];
                    return;
                }
            }
            if (_houT)
                _quoi = _entetepossible ? Entete : Tableau;
            else
                _quoi = _aouH ? Entete : Tableau;
            _operation = _traitements[_quoi];
        }

        /// <summary>
        /// Example with separator "=": section ' nom = "A B" ' gives p1 nom and p2 "A B", and
        /// Nettoyer stores A B without the quotes. A missing separator or an empty name (Debite
        /// returning 0 or 1) sets nothing.
        /// </summary>
        private void TraiterAffectation()
        {
            var p1 = string.Empty;
            var p2 = string.Empty;
            if (Debite(ref _section, _asep, ref p1, ref p2) == -1)
            {
                if (_structure.DoubleRule)
                    p2 = p2.Replace("\0", _afin);
                _client.SetVariable(p1, Nettoyer(p2), _level);
                _operation = Terminer;
                // After an assignment, a header is accepted again.
                _entetepossible = true;
                return;
            }
            _operation = Terminer;
        }

        /// <summary>
        /// Splits the section on _tsep into column names for later rows. Example: "A;B;C" with ";"
        /// yields A and B in the loop, then the remainder C, which gives three headers and stops
        /// further headers. The loop also stops at an empty name. When nothing is left after the
        /// last separator, or there is no separator at all, no trailing header is added and headers
        /// stay possible.
        /// </summary>
        private void TraiterEntete()
        {
            var p1 = string.Empty;
            var p2 = string.Empty;
            _entetes = new List<string>();
            var v = Debite(ref _section, _tsep, ref p1, ref p2);
            while (v == -1)
            {
                _entetes.Add(p1);
                v = Debite(ref _section, _tsep, ref p1, ref p2);
            }
            if (p2.Trim().Length > 0)
            {
                p2 = XTrim(p2);
                _entetes.Add(p2);
                _entetepossible = false;
            }
            else
                _entetepossible = true;
            _operation = Terminer;
        }

        /// <summary>
        /// Fills the header variables from one row, cell by cell in header order, then publishes it
        /// through TerminerBlock. Example with headers A, B, C: "1;2;3" sets A and B in the loop
        /// and C from the remainder "3", while "1;2;3;4" sets all three and drops "4".
        /// </summary>
        private void TraiterTableau()
        {
            var lesmax = _entetes.Count - 1;
            // Rows seen before any header are skipped.
            if (lesmax < 0)
            {
                _operation = Terminer;
                return;
            }
            var p1 = string.Empty;
            var p2 = string.Empty;
            var entete = 0;
            var b = Debite(ref _section, _tsep, ref p1, ref p2);
            while (b != 0 && entete <= lesmax)
            {
                // An empty cell (result 1) leaves that column's variable as it was and moves on to
                // the next header.
                if (b == -1) 
                    _client.SetVariable(_entetes[entete], p1, _level);
                entete++;
                b = Debite(ref _section, _tsep, ref p1, ref p2);
            }
            if (entete > lesmax)
            {
                _operation = TerminerBlock;
                return;
            }
            if (entete > 0)
            {
                if (p2.Length > 0)
                    _client.SetVariable(_entetes[entete], Nettoyer(p2), _level);
                _operation = TerminerBlock;
                return;
            }
            // A section with no separator is skipped as a row, and the next section may be a
            // header.
            _entetepossible = true;
            _operation = Terminer;
        }

        /// <summary>
        /// Finds id from depuis and accepts it only if it lies strictly before limite, then narrows
        /// limite and records id. Chained calls therefore keep the earliest marker, and on a tie
        /// the one searched first. An empty id never matches.
        /// </summary>
        private bool Localise(string id, int depuis, ref int limite, ref string retid)
        {
            if (string.IsNullOrEmpty(id))
                return false;
            var p = _z.IndexOf(id, depuis, StringComparison.Ordinal);
            if (p < 0) 
                return false;
            if (p >= limite)
                return false;
            limite = p;
            retid = id;
            return true;
        }

        /// <summary>
        /// Trims characters up to and including space, control characters among them, from both
        /// ends. The back loop can stop at l &gt; 1 because the character at o is already known to
        /// be above space. An all-blank string gives an empty result.
        /// </summary>
        private static string XTrim(string s)
        {
            var o = 0;
            var l = s.Length;
            while (o < l && s[o] <= ' ')
                ++o;
            l -= o;
            while (l > 1 && s[o+l-1] <= ' ')
                --l;
            return s.Substring(o, l);
        }

        /// <summary>
        /// Trims, then removes one pair of enclosing double quotes; a lone quote character is kept.
        /// </summary>
        private static string Nettoyer(string s)
        {
            s = XTrim(s);
            return s.Length > 1 && s.StartsWith("\"") && s.EndsWith("\"") ? s.Substring(1, s.Length - 2) : s;
        }

        /// <summary>
        /// Splits s at the first separator c that is not inside a quoted name: p1 gets the name
        /// without quotes, s gets the rest, and p2 gets that rest trimmed. Returns -1 for a name, 1
        /// for an empty name, and 0 with all arguments untouched when no separator qualifies.
        /// Example: for "\"a;b\";c" with ";", the first ";" is passed over and the second gives p1
        /// a;b and s c.
        /// </summary>
        private static int Debite(ref string s, string c, ref string p1, ref string p2)
        {
            for (var p = s.IndexOf(c, StringComparison.Ordinal); (p > -1) && (p < s.Length); p = s.IndexOf(c, p + c.Length, StringComparison.Ordinal))
            {
                var h = XTrim(s.Substring(0, p));
                if (h.Length == 0)
                {
                    s = s.Substring(p + c.Length);
                    p1 = h;
                    p2 = XTrim(s);
                    return 1;
                }
                if (!h.StartsWith("\""))
                {
                    s = s.Substring(p + c.Length);
                    p1 = h;
                    p2 = XTrim(s);
                    return -1;
                }
                // A name that opens a quote without closing it means this separator lies inside
                // the quotes, so the next one is tried.
                if (!h.EndsWith("\""))
                    continue;
                s = s.Substring(p + c.Length);
                p1 = h.Substring(1, h.Length - 2);
                p2 = XTrim(s);
                return -1;
            }
            return 0;
        }
    }
}
