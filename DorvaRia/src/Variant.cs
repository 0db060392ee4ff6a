using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DorvaRia
{
	/// <summary>
	/// Parser de Variant COM
	/// </summary>
	public static class Variant
	{
		#region Consts
		// VARENUM
		private const short VtEmpty = 0;
		/// <summary>
		/// Every value starts with a 16-bit type tag taken from these codes; the payload layout
		/// after the tag depends only on that tag.
		/// </summary>
		private const short VtNull = 1;
		private const short VtI2 = 2;
		private const short VtI4 = 3;
		private const short VtSingle = 4;
		private const short VtDouble = 5;
		private const short VtCur = 6;
		private const short VtDate = 7;
		private const short VtBstr = 8;
		private const short VtError = 10;
		private const short VtBool = 11;
		private const short VtVariant = 12;
		private const short VtI1 = 16;
		private const short VtUI1 = 17;
		private const short VtUI2 = 18;
		private const short VtUI4 = 19;
		private const short VtI8 = 20;
		private const short VtUI8 = 21;
		private const short VtInt = 22;
		private const short VtUint = 23;
		private const short VtFtime = 64;
		private const short VtBlob = 65;
		/// <summary>
		/// Array tags are this flag OR-ed with the element type, so VtArray | VtI2 gives 8194;
		/// readers test the flag with a bitwise AND.
		/// </summary>
		private const short VtArray = 8192;
		private const short VtArI2 = VtArray | VtI2;
		private const short VtArI4 = VtArray | VtI4;
		private const short VtArStr = VtArray | VtBstr;
		private const short VtArVar = VtArray | VtVariant;
		#endregion

		/// <summary>
		/// Mode d'indexation
		/// </summary>
		public static short arrayBase = 1;

		/// <summary>
		/// Code page 65001 with exception fallbacks makes decoding throw on invalid UTF-8 instead
		/// of substituting characters, which is what IsCharsValidForUtf8 relies on.
		/// </summary>
		private static readonly System.Text.Encoding _utf8Encoder = System.Text.Encoding.GetEncoding(
			65001, new System.Text.EncoderExceptionFallback(), new System.Text.DecoderExceptionFallback());

		/// <summary>
		/// Saut à la variable suivante dans le pointeur de lecture binaire
		/// </summary>
		/// <param name="r"></param>
		public static void Skip(BinaryReader r)
		{
			// Reads the tag first, so the stream must be positioned at the start of a value, not
			// at its payload.
			Skip(r, r.ReadInt16());
		}

		/// <summary>
		/// Saut à la variable suivante dans le pointeur de lecture binaire de type thisVt
		/// </summary>
		/// <param name="r"></param>
		/// <param name="thisVt"></param>
		public static void Skip(BinaryReader r, short thisVt)
		{
			// Each case consumes exactly the payload size of its tag so the next read lands on the
			// next tag; an unlisted tag consumes nothing past the tag.
			switch (thisVt)
			{
				case VtEmpty: // 0
				case VtNull: // 1  vide
					return;

				case VtI1: // 16
				case VtUI1: // 17
					r.ReadByte();
					break;

				case VtI2: // 2
				case VtBool: // 11
				case VtUI2: // 18
					r.ReadBytes(2);
					break;

				case VtI4: // 3
				case VtSingle: // 4
				case VtError: // 10  HRESULT
				case VtUI4: // 19
				case VtInt: // 22
				case VtUint: // 23
					r.ReadBytes(4);
					break;

				case VtDouble: // 5
				case VtCur: // 6
				case VtDate: // 7
				case VtI8: // 20
				case VtUI8: // 21
				case VtFtime: // 64
					r.ReadBytes(8);
					break;

				case VtBstr: // 8
					r.ReadBytes(r.ReadInt16());
					break;

				case VtBlob: // 65
					// The length prefix is 32 bits for a blob, as in Read.
					r.ReadBytes(r.ReadInt32());
					break;

				case VtArI2: // 8194
					ReadShorts(r);
					break;

				case VtArI4: // 8195
					ReadInts(r);
					break;

				case VtArStr: // 8200
					ReadStrings(r);
					break;

				// Nested variants are read in full, which also skips their own tags and payloads.
				case VtArVar:
					ReadVariants(r);
					break;

				// Type réservé
				case 9 /*VT_DISPATCH*/:
				// VtVariant on its own is 12, so this case is the plain tag, not the array form
				// handled above.
				case 12 /*VT_VARIANT*/:
				case 13 /*VT_UNKNOWN*/:
				case 14 /*VT_DECIMAL*/:
				case 15: /* reserved */
					break;
			}
		}

		#region Read Single
		/// <summary>
		/// Lit une variable retournée sous forme d'un octet
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static byte Read(BinaryReader r, byte defaut)
		{
			// Empty and null tags come back as null, which maps to the default here.
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				// Unboxing needs the exact boxed type, so a stored VtI2 or VtUI2 does not become a
				// byte and the default is returned instead.
				defaut = (byte) o;
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme d'un entier court
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static short Read(BinaryReader r, short defaut)
		{
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				defaut = (short) o;
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme d'un entier
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static int Read(BinaryReader r, int defaut)
		{
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				// Only a VtI4 or VtInt payload unboxes to int; a VtI2 value boxed as short fails
				// the cast and falls back to the default.
				defaut = (int) o;
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme d'une chaîne de caractères
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static string Read(BinaryReader r, string defaut)
		{
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				// A non-string payload makes the cast throw and keeps the default; the whole value
				// has already been consumed either way.
				defaut = (string) o;
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme d'un réel
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static float Read(BinaryReader r, float defaut)
		{
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				defaut = (float) o;
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme d'un réel double précision
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static double Read(BinaryReader r, double defaut)
		{
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				defaut = (double) o;
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme de booléen
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static bool Read(BinaryReader r, bool defaut)
		{
			object o = Read(r);
			if (o == null)
				return defaut;
			try
			{
				// VtBool is stored as a short, with -1 for true as Write(bool) emits, so any
				// non-zero value reads as true.
				defaut = (short) o != 0;
			}
			catch
			{
			}
			return defaut;
		}
		#endregion

		#region Read Table
		/// <summary>
		/// Lit une variable retournée sous forme de tableau d'entiers courts
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static short[] Read(BinaryReader r, params short[] defaut)
		{
			// Unlike the scalar overloads, the tag is read here so that non-array values can be
			// skipped over while the caller's default is kept.
			short vt = r.ReadInt16();
			if ((vt & VtArray) == 0) // Pas un tableau balancé par le C
			{
				Skip(r, vt);
				return defaut;
			}
			try
			{
				// The lower bound is discarded and the second short is used as the count directly,
				// while ReadShorts computes upper - lower + 1; this matches what Write emits,
				// where the second short is the Length.
				r.ReadInt16();
				int c = r.ReadInt16();
				// Six format bytes follow the bounds, and Write fills them with zeros.
				r.ReadBytes(6);
				var ret = new short[c];
				// For any other array tag the elements are skipped and the default is
				// returned.
				switch (vt)
				{
					case VtArI2:
						for (int i = 0; i < c; i++)
						{
							ret[i] = r.ReadInt16();
						}
						return ret;

					case VtArVar:
						var items = ReadElements(r, c);
						for (int i = 0; i < c; i++)
						{
							// An element whose tag is not a short makes the cast throw, and the
							// caller gets the default once the whole array has been read.
							ret[i] = (short) items[i];
						}
						return ret;

					default:
						SkipElements(r, vt, c);
						break;
				}
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme de tableau d'entiers
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static int[] Read(BinaryReader r, params int[] defaut)
		{
			short vt = r.ReadInt16();
			if ((vt & VtArray) == 0) // Pas un tableau balancé par le C
			{
				Skip(r, vt);
				return defaut;
			}
			try
			{
				r.ReadInt16();
				int c = r.ReadInt16();
				r.ReadBytes(6);
				var ret = new int[c];
				switch (vt)
				{
					case VtArI4:
						for (int i = 0; i < c; i++)
						{
							ret[i] = r.ReadInt32();
						}
						return ret;

					case VtArVar:
						var items = ReadElements(r, c);
						for (int i = 0; i < c; i++)
						{
							ret[i] = (int) items[i];
						}
						return ret;

					default:
						SkipElements(r, vt, c);
						break;
				}
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme de tableau de chaînes de caractères
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static string[] Read(BinaryReader r, params string[] defaut)
		{
			short vt = r.ReadInt16();
			if ((vt & VtArray) == 0) // Pas un tableau balancé par le C
			{
				Skip(r, vt);
				return defaut;
			}
			try
			{
				r.ReadInt16();
				int c = r.ReadInt16();
				r.ReadBytes(6);
				var ret = new string[c];
				switch (vt)
				{
					case VtArStr: // Même si c'est un tableau de strings, COM retourne du Unicode
						for (int i = 0; i < c; i++)
						{
							// Strings inside a VtArStr array are always decoded as UTF-8, with no
							// fallback to the system code page as in a scalar VtBstr.
							ret[i] = new string(Encoding.UTF8.GetChars(r.ReadBytes(r.ReadInt16())));
						}
						return ret;

					case VtArVar:
						var items = ReadElements(r, c);
						for (int i = 0; i < c; i++)
						{
							ret[i] = (string) items[i];
						}
						return ret;

					default:
						SkipElements(r, vt, c);
						break;
				}
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme de liste d'entiers courts
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static List<short> Read(BinaryReader r, List<short> defaut)
		{
			short vt = r.ReadInt16();
			if ((vt & VtArray) == 0) // Pas un tableau balancé par le XSL
			{
				Skip(r, vt);
				return defaut;
			}
			try
			{
				r.ReadInt16();
				int c = r.ReadInt16();
				r.ReadBytes(6);
				var ret = new List<short>(c);
				switch (vt)
				{
					case VtArI2:
						for (int i = 0; i < c; i++)
						{
							ret.Add(r.ReadInt16());
						}
						return ret;

					case VtArVar:
						var items = ReadElements(r, c);
						for (int i = 0; i < c; i++)
						{
							ret.Add((short) items[i]);
						}
						return ret;

					default:
						SkipElements(r, vt, c);
						break;
				}
			}
			catch
			{
			}
			return defaut;
		}

		/// <summary>
		/// Lit une variable retournée sous forme de liste d'entiers
		/// </summary>
		/// <param name="r"></param>
		/// <param name="defaut">valeur par défaut si variable vide ou erreur</param>
		/// <returns></returns>
		public static List<int> Read(BinaryReader r, List<int> defaut)
		{
			short vt = r.ReadInt16();
			if ((vt & VtArray) == 0) // Pas un tableau balancé par le XSL
			{
				Skip(r, vt);
				return defaut;
			}
			try
			{
				r.ReadInt16();
				int c = r.ReadInt16();
				r.ReadBytes(6);
				var ret = new List<int>(c);
				switch (vt)
				{
					case VtArI4:
						for (int i = 0; i < c; i++)
						{
							ret.Add(r.ReadInt32());
						}
						return ret;

					case VtArVar:
						var items = ReadElements(r, c);
						for (int i = 0; i < c; i++)
						{
							// Convert.ToInt32 accepts any numeric element here, unlike the
							// unboxing casts used in the other VtArVar branches.
							ret.Add(System.Convert.ToInt32(items[i]));
						}
						return ret;

					default:
						SkipElements(r, vt, c);
						break;
				}
			}
			catch
			{
			}
			return defaut;
		}
		#endregion

		/// <summary>
		/// Returns false when the bytes are not strict UTF-8; the decoded chars are discarded.
		/// </summary>
		private static bool IsCharsValidForUtf8(byte[] buffer)
		{
			try
			{
				_utf8Encoder.GetChars(buffer);
			}
			catch (DecoderFallbackException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lie une variable retournée en tant qu'objet
		/// </summary>
		/// <param name="r"></param>
		/// <returns></returns>
		public static object Read(BinaryReader r)
		{
			short vt = r.ReadInt16();
			switch (vt)
			{
				case VtEmpty:
				case VtNull: // (vide?)
					return null;

				case VtI1:
					return r.ReadSByte();

				case VtUI1:
					return r.ReadByte();

				case VtI2:
				case VtBool:
					return r.ReadInt16();

				case VtUI2:
					return r.ReadUInt16();

				case VtI4:
				case VtInt:
					return r.ReadInt32();

				case VtError: // HRESULT
				case VtUI4:
				case VtUint:
					return r.ReadUInt32();

				case VtSingle:
					return r.ReadSingle();

				case VtDouble:
					return r.ReadDouble();

				case VtI8:
					return r.ReadInt64();

				case VtCur:
					// Currency is a 64-bit integer scaled by 10000, so a raw value of 12345 gives
					// 1.2345.
					return r.ReadInt64() / 10000.0;

				case VtDate:
				case VtUI8:
				case VtFtime:
					// Dates and file times come back as the raw unsigned 64-bit value, with no
					// conversion to DateTime.
					return r.ReadUInt64();

				case VtBstr:
					byte[] b = r.ReadBytes(r.ReadInt16());
					// Bytes that decode as valid UTF-8 are taken as UTF-8; anything else is
					// decoded with the system ANSI code page.
					return new string(IsCharsValidForUtf8(b) ? Encoding.UTF8.GetChars(b) : Encoding.Default.GetChars(b));

				case VtBlob:
					// Blobs carry a 32-bit length here, unlike the 16-bit string length.
					return r.ReadBytes(r.ReadInt32());

				case VtArI2: // 8194
					return ReadShorts(r);

				case VtArI4: // 8195
					return ReadInts(r);

				case VtArStr: // 8200
					return ReadStrings(r);

				case VtArVar:
					return ReadVariants(r);
			}

			// An unknown or reserved tag returns null after consuming only the tag.
			return null;
		}

		private static short[] ReadShorts(BinaryReader r)
		{
			int baseArray = r.ReadInt16(); // Index
			// The count is upper - lower + 1, so with arrayBase 1 a written Length of 3 reads back
			// as 3 - 1 + 1 = 3 elements.
			int c = r.ReadInt16() - baseArray + 1; // UBound
			var ret = new short[c];
			r.ReadBytes(6);
			for (int i = 0; i < c; i++)
			{
				ret[i] = r.ReadInt16();
			}
			return ret;
		}

		private static int[] ReadInts(BinaryReader r)
		{
			int baseArray = r.ReadInt16(); // Index
			int c = r.ReadInt16() - baseArray + 1; // UBound
			var ret = new int[c];
			r.ReadBytes(6);
			for (int i = 0; i < c; i++)
			{
				ret[i] = r.ReadInt32();
			}
			return ret;
		}

		private static string[] ReadStrings(BinaryReader r)
		{
			int baseArray = r.ReadInt16(); // Index
			int c = r.ReadInt16() - baseArray + 1; // UBound
			var ret = new string[c];
			r.ReadBytes(6);
			for (int i = 0; i < c; i++)
			{
				ret[i] = new string(Encoding.UTF8.GetChars(r.ReadBytes(r.ReadInt16())));
			}
			return ret;
		}

		private static object[] ReadVariants(BinaryReader r)
		{
			int baseArray = r.ReadInt16(); // Index
			int c = r.ReadInt16() - baseArray + 1; // UBound
			r.ReadBytes(6);
			return ReadElements(r, c);
		}

		private static object[] ReadElements(BinaryReader r, int c)
		{
			var ret = new object[c];
			for (int i = 0; i < c; i++)
			{
				ret[i] = Read(r);
			}
			return ret;
		}

		private static void SkipElements(BinaryReader r, short vt, int c)
		{
			for (int i = 0; i < c; i++)
			{
				Skip(r, (short) (vt & ~VtArray));
			}
		}

		#region Écriture d'une variable
		/// <summary>
		/// Formate un empty Variant
		/// </summary>
		/// <param name="w"></param>
		public static void Skip(BinaryWriter w)
		{
			w.Write(VtEmpty);
		}

		/// <summary>
		/// Formate une variable sous forme d'octet
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, byte o)
		{
			w.Write((short) VtUI1);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme d'entier
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, sbyte o)
		{
			w.Write((short) VtI1);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme d'entier court
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, short o)
		{
			w.Write((short) VtI2);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme d'entier
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, ushort o)
		{
			w.Write((short) VtUI2);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme d'entier long
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, int o)
		{
			w.Write((short) VtI4);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme d'entier
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, uint o)
		{
			w.Write((short) VtUI4);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme de string exploitable par COM
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, string o)
		{
			w.Write((short) VtBstr);

			// The length prefix is a 16-bit byte count, so strings longer than 32767 UTF-8 bytes
			// do not fit in it.
			w.Write((short) Encoding.UTF8.GetByteCount(o));
			w.Write(Encoding.UTF8.GetBytes(o));
		}

		/// <summary>
		/// Formate une variable sous forme de booléen
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, bool o)
		{
			w.Write((short) VtBool);
			// True is stored as -1, the COM VARIANT_BOOL convention.
			w.Write((short) (o ? -1 : 0));
		}

		/// <summary>
		/// Formate une variable sous forme de réel
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, float o)
		{
			w.Write((short) VtSingle);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme de réel double précision
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, double o)
		{
			w.Write((short) VtDouble);
			w.Write(o);
		}

		/// <summary>
		/// Formate une variable sous forme de tableau de variants
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, object[] o)
		{
			w.Write((short) VtArVar);
			// The lower bound written is the static arrayBase, so changing it changes how
			// ReadShorts-style readers compute the count.
			w.Write(arrayBase); // index

			if (o == null)
			{
				// A null array is written with upper bound 0; with arrayBase 1 the array readers
				// compute 0 - 1 + 1 = 0 elements.
				w.Write((short) 0);
			}
			else
			{
				w.Write((short) o.Length); // UBound
			}

			w.Write(new byte[6]); // NewArray Fmt

			if (o != null)
			{
				foreach (var v in o)
				{
					if (v is short)
					{
						Write(w, (short) v);
					}
					else if (v is int)
					{
						Write(w, (int) v);
					}
					else if (v is string)
					{
						Write(w, (string) v);
					}
					else
					{
						// Elements other than short, int or string are written as an empty tag, so
						// they read back as null.
						w.Write((short) 0);
					}
				}
			}
		}

		/// <summary>
		/// Formate une variable sous forme de tableau d'entiers courts
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, short[] o)
		{
			w.Write((short) VtArI2);
			w.Write(arrayBase); // index

			if (o == null)
			{
				w.Write((short) 0);
			}
			else
			{
				w.Write((short) o.Length); // UBound
			}

			w.Write(new byte[6]); // NewArray Fmt

			if (o != null)
			{
				foreach (var v in o)
				{
					w.Write(v);
				}
			}
		}

		/// <summary>
		/// Formate une variable sous forme de liste d'entiers courts
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, List<short> o)
		{
			w.Write((short) VtArI2);
			w.Write(arrayBase); // index

			if (o == null)
			{
				w.Write((short) 0);
			}
			else
			{
				w.Write((short) o.Count); // UBound
			}

			w.Write(new byte[6]); // NewArray Fmt

			if (o != null)
			{
				foreach (var v in o)
				{
					w.Write(v);
				}
			}
		}

		/// <summary>
		/// Formate une variable sous forme de tableau d'entiers
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, int[] o)
		{
			w.Write((short) VtArI4);
			w.Write(arrayBase); // index

			if (o == null)
			{
				w.Write((short) 0);
			}
			else
			{
				w.Write((short) o.Length); // UBound
			}

			w.Write(new byte[6]); // NewArray Fmt

			if (o != null)
			{
				foreach (var v in o)
				{
					w.Write(v);
				}
			}
		}

		/// <summary>
		/// Formate une variable sous forme de liste d'entiers
		/// </summary>
		/// <param name="w"></param>
		/// <param name="o"></param>
		public static void Write(BinaryWriter w, List<int> o)
		{
			w.Write((short) VtArI4);
			w.Write(arrayBase); // index
			
			if (o == null)
			{
				w.Write((short) 0);
			}
			else
			{
				w.Write((short) o.Count); // UBound
			}

			w.Write(new byte[6]); // NewArray Fmt

			if (o != null)
			{
				foreach (var v in o)
				{
					w.Write(v);
				}
			}
		}
		#endregion
	}
}
