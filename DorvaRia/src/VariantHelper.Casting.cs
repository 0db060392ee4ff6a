using System;

namespace DorvaRia
{
	public static partial class VariantHelper
	{
		/// <summary>
		/// Conversion du résultat retourné par une variable de type <see cref="object"/> en <see cref="int"/>
		/// </summary>
		public static int VariantToInt(this object obj)
		{
			if (obj is int)
				return (int) obj;

			if (obj is string)
			{
				int i = 0;
				// An unparsable string yields 0, because TryParse sets the out value to 0 on
				// failure.
				int.TryParse(obj as string, out i);
				return i;
			}

			if (obj is short)
				return Convert.ToInt32((short) obj);

			if (obj is ushort)
				return Convert.ToInt32((ushort) obj);

			if (obj is byte)
				return Convert.ToInt32((byte) obj);

			if (obj is uint)
				return Convert.ToInt32((uint) obj);

			// Convert.ToInt32 rounds doubles to the nearest even integer, so 2.5 gives 2 and 3.5
			// gives 4, and it throws OverflowException when the value is out of range.
			if (obj is double)
				return Convert.ToInt32((double) obj);

			if (obj is float)
				return Convert.ToInt32((float) obj);

			return obj is decimal ? Convert.ToInt32((decimal) obj) : 0;
		}

		/// <summary>
		/// Conversion du résultat retourné par une variable de type <see cref="object"/> en <see cref="bool"/>
		/// </summary>
		public static bool VariantToBool(this object obj)
		{
			if (obj is bool)
				return (bool) obj;

			if (obj is string)
			{
				int i = 0;
				int.TryParse(obj as string, out i);
				// Only the text "1" counts as true; "-1" or "true" give false.
				return i == 1;
			}

			if (obj is int)
				return Convert.ToBoolean((int) obj);

			if (obj is uint)
				return Convert.ToBoolean((uint) obj);

			if (obj is short)
				return Convert.ToBoolean((short) obj);

			if (obj is ushort)
				return Convert.ToBoolean((ushort) obj);

			return obj is byte && Convert.ToBoolean((byte) obj);
		}
	}
}
