/*
 * Exposes nineteen settings of a COM dispatch object as typed read/write properties: three bool,
 * four string and twelve int. The internal constructor stores the dispatch object. On the first
 * construction with a non-null object, it also resolves each setting's name to a dispatch ID and
 * keeps the IDs in static fields shared by all instances. Each getter and setter then calls
 * DispatchUtility with the stored object and the cached ID, so no name lookup happens on each
 * access. Dispose releases the object through DispatchUtility and clears the reference.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;


namespace SyvaTor.QuaneTra
{
	/// <summary>
	/// Each instance holds one dispatch reference, passed to the internal constructor and released
	/// by Dispose.
	/// </summary>
	public class Format : IDisposable
	{
		/// <summary>
		/// Every property follows this pattern: the getter reads the setting by its cached dispatch
		/// ID with an empty argument array, and the setter writes it with a one-element array
		/// holding the new value.
		/// </summary>
		public bool AutomaticMargins
		{
			get
			{
				// The type argument picks the result type; the bool, string and int properties
				// differ only here and in the ID field they pass.
				return DispatchUtility.GetProperty<bool>(this.pecObject, Format.dispid_AutomaticMargins, new object[0]);
			}
			set
			{
				// The value goes into a new single-element array on each call, and nothing is
				// cached on the .NET side, so a later get reads back whatever the COM object now
				// holds.
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_AutomaticMargins, new object[]
				{
					value
				});
			}
		}

		public bool AutoSize
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.pecObject, Format.dispid_AutoSize, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_AutoSize, new object[]
				{
					value
				});
			}
		}

		public bool Portrait
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.pecObject, Format.dispid_Portrait, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_Portrait, new object[]
				{
					value
				});
			}
		}

		/// <summary>
		/// String settings use the same pattern; a null value is passed through to SetProperty
		/// unchanged.
		/// </summary>
		public string PaperName
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.pecObject, Format.dispid_PaperName, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_PaperName, new object[]
				{
					value
				});
			}
		}

		public string StockName
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.pecObject, Format.dispid_StockName, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_StockName, new object[]
				{
					value
				});
			}
		}

		public string SupportName
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.pecObject, Format.dispid_SupportName, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_SupportName, new object[]
				{
					value
				});
			}
		}

		public string StockType
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.pecObject, Format.dispid_StockType, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_StockType, new object[]
				{
					value
				});
			}
		}

		/// <summary>
		/// Integer settings from here to PaperType are plain pass-throughs with no range check, so
		/// any int, including zero or a negative number, goes to the COM object as is.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_ColumnCount, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_ColumnCount, new object[]
				{
					value
				});
			}
		}

		public int RowCount
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_RowCount, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_RowCount, new object[]
				{
					value
				});
			}
		}

		public int HorizontalGap
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_HorizontalGap, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_HorizontalGap, new object[]
				{
					value
				});
			}
		}

		public int VerticalGap
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_VerticalGap, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_VerticalGap, new object[]
				{
					value
				});
			}
		}

		public int PageHeight
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_PageHeight, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_PageHeight, new object[]
				{
					value
				});
			}
		}

		public int PageWidth
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_PageWidth, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_PageWidth, new object[]
				{
					value
				});
			}
		}

		public int LabelHeight
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_LabelHeight, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_LabelHeight, new object[]
				{
					value
				});
			}
		}

		public int LabelWidth
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_LabelWidth, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_LabelWidth, new object[]
				{
					value
				});
			}
		}

		public int MarginLeft
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_MarginLeft, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_MarginLeft, new object[]
				{
					value
				});
			}
		}

		public int MarginTop
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_MarginTop, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_MarginTop, new object[]
				{
					value
				});
			}
		}

		public int SupportType
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_SupportType, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_SupportType, new object[]
				{
					value
				});
			}
		}

		public int PaperType
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.pecObject, Format.dispid_PaperType, new object[0]);
			}
			set
			{
				DispatchUtility.SetProperty(this.pecObject, Format.dispid_PaperType, new object[]
				{
					value
				});
			}
		}

		/// <summary>
		/// The null check makes every call after the first do nothing.
		/// </summary>
		public void Dispose()
		{
			if (this.pecObject != null)
			{
				DispatchUtility.Release(this.pecObject);
				// Clearing the field is what makes a second Dispose skip the release.
				this.pecObject = null;
			}
		}

		/// <summary>
		/// Fills the static ID cache by asking the dispatch object for the ID of each of the
		/// nineteen setting names.
		/// </summary>
		private static void getIDsOfNames(DispatchUtility.IDispatch dispatchObject)
		{
			// A zero AutomaticMargins ID is taken to mean the cache is still empty, so only the
			// first construction with a non-null object does the lookups; a null object leaves the
			// cache empty for the next instance to fill.
			if (dispatchObject != null && Format.dispid_AutomaticMargins == 0)
			{
				// One lookup per property, in the same order as the field declarations; a new
				// property needs its own call here and its own static field.
				DispatchUtility.GetDispId(dispatchObject, "AutomaticMargins", out Format.dispid_AutomaticMargins, true);
				DispatchUtility.GetDispId(dispatchObject, "AutoSize", out Format.dispid_AutoSize, true);
				DispatchUtility.GetDispId(dispatchObject, "Portrait", out Format.dispid_Portrait, true);
				DispatchUtility.GetDispId(dispatchObject, "PaperName", out Format.dispid_PaperName, true);
				DispatchUtility.GetDispId(dispatchObject, "StockName", out Format.dispid_StockName, true);
				DispatchUtility.GetDispId(dispatchObject, "SupportName", out Format.dispid_SupportName, true);
				DispatchUtility.GetDispId(dispatchObject, "StockType", out Format.dispid_StockType, true);
				DispatchUtility.GetDispId(dispatchObject, "ColumnCount", out Format.dispid_ColumnCount, true);
				DispatchUtility.GetDispId(dispatchObject, "RowCount", out Format.dispid_RowCount, true);
				DispatchUtility.GetDispId(dispatchObject, "HorizontalGap", out Format.dispid_HorizontalGap, true);
				DispatchUtility.GetDispId(dispatchObject, "VerticalGap", out Format.dispid_VerticalGap, true);
				DispatchUtility.GetDispId(dispatchObject, "PageHeight", out Format.dispid_PageHeight, true);
				DispatchUtility.GetDispId(dispatchObject, "PageWidth", out Format.dispid_PageWidth, true);
				DispatchUtility.GetDispId(dispatchObject, "LabelHeight", out Format.dispid_LabelHeight, true);
				DispatchUtility.GetDispId(dispatchObject, "LabelWidth", out Format.dispid_LabelWidth, true);
				DispatchUtility.GetDispId(dispatchObject, "MarginLeft", out Format.dispid_MarginLeft, true);
				DispatchUtility.GetDispId(dispatchObject, "MarginTop", out Format.dispid_MarginTop, true);
				DispatchUtility.GetDispId(dispatchObject, "SupportType", out Format.dispid_SupportType, true);
				DispatchUtility.GetDispId(dispatchObject, "PaperType", out Format.dispid_PaperType, true);
			}
		}

		internal Format(DispatchUtility.IDispatch dispatchObject)
		{
			this.pecObject = dispatchObject;
			// IDs are resolved right after the object is stored and before any property can be
			// read, because every accessor relies on the static fields being filled.
			Format.getIDsOfNames(this.pecObject);
		}

		/// <summary>
		/// The wrapped dispatch interface; null after Dispose.
		/// </summary>
		private DispatchUtility.IDispatch pecObject;

		/// <summary>
		/// The ID fields are static, so every Format instance uses the IDs found on the first
		/// object that filled them.
		/// </summary>
		private static int dispid_AutomaticMargins;

		private static int dispid_AutoSize;

		private static int dispid_Portrait;

		private static int dispid_PaperName;

		private static int dispid_StockName;

		private static int dispid_SupportName;

		private static int dispid_StockType;

		private static int dispid_ColumnCount;

		private static int dispid_RowCount;

		private static int dispid_HorizontalGap;

		private static int dispid_VerticalGap;

		private static int dispid_PageHeight;

		private static int dispid_PageWidth;

		private static int dispid_LabelHeight;

		private static int dispid_LabelWidth;

		private static int dispid_MarginLeft;

		private static int dispid_MarginTop;

		private static int dispid_SupportType;

		private static int dispid_PaperType;
	}
}
