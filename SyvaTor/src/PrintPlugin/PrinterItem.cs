/*
 * Holds printer records, small predicate helpers for the print plugin, and a host that builds
 * print engines with retries. The nested Plugin helper classes keep the values they compare
 * against in public fields. Each exposes a method suited to LINQ calls such as Where, Any or
 * Select, so those fields must be set before the method runs. PrinterItem stores printer settings,
 * creates a mutex handle in its constructor for printers that are not direct, and picks an
 * effective rotation. PrintEnginesHost creates PrintEngine instances in a loop, tracing each try,
 * until one succeeds, the attempts run out or the token is cancelled.
 */
using Common;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SyvaTor.Enums;
using SyvaTor.Interfaces.Services;
using SyvaTor.QuaneTra;

namespace SyvaTor
{
	public partial class Plugin : IPrintPluginContract, KernelModel.PluginInterface.IPluginProcess, KernelModel.PluginInterface.IPlugin
	{
		/// <summary>
		/// Pairs a key with the models SystemPrinters returns for it. SystemPrinters must be
		/// assigned before LoadModels is called.
		/// </summary>
		private sealed class ModelLookup
		{
			public PrinterSystem SystemPrinters;

			internal ModelPair<string, string[]> LoadModels(string f)
			{
				return new ModelPair<string, string[]>(f, SystemPrinters.Models(f));
			}
		}

		private sealed class VariableNameMatcher
		{
			public PickList PickListSource;

			internal bool MatchesVariable(DocVariable f)
			{
				// Ordinal, case-insensitive comparison, so names that differ only in letter case
				// still match.
				return string.Compare(f.Name, PickListSource.VariableName, StringComparison.OrdinalIgnoreCase) == 0;
			}
		}

		private sealed class PrinterItemFilter
		{
			public string[] IncludedNames;

			public string[] ExcludedNames;

			internal bool Matches(PrinterItem f)
			{
				PrinterItemContext context = new PrinterItemContext();
				context.Item = f;
				// Returns true only when the item's name is in neither array. Both arrays must be
				// non-null because Any is called on each. For example, an item named A with
				// IncludedNames {A} gives false.
				return !IncludedNames.Any(context.MatchesIncludedName) && !ExcludedNames.Any(context.MatchesExcludedName);
			}
		}

		/// <summary>
		/// Item must be set before either method is used. Both methods use string ==, which is
		/// ordinal and case-sensitive.
		/// </summary>
		private sealed class PrinterItemContext
		{
			public PrinterItem Item;

			internal bool MatchesIncludedName(string f)
			{
				return Item.Name == f;
			}

			internal bool MatchesExcludedName(string f)
			{
				return Item.Name == f;
			}
		}

		/// <summary>
		/// Unlike VariableNameMatcher, this matcher and the two after it compare with
		/// case-sensitive ==. A null expected name matches only items whose Name is null.
		/// </summary>
		private sealed class NameMatcher
		{
			public string ExpectedName;

			internal bool MatchesName(PrinterItem f)
			{
				return f.Name == ExpectedName;
			}
		}

		private sealed class ItemNameMatcher
		{
			public string TargetName;

			internal bool IsNamed(PrinterItem f)
			{
				return f.Name == TargetName;
			}
		}

		private sealed class ItemNameFilter
		{
			public string NameToFind;

			internal bool HasName(PrinterItem f)
			{
				return f.Name == NameToFind;
			}
		}

		private sealed class SentinelPrinterMatch
		{
			public string ExpectedValue;

			/// <summary>
			/// Plain string equality, so a null ExpectedValue matches only a null input.
			/// </summary>
			internal bool EqualsValue(string f)
			{
				return f == ExpectedValue;
			}
		}
	}

	public partial class PrinterItem
	{
		private string _name;

		private string _alias;

		private bool _enabled;

		private int _rotation;

		private int _physicalRotation;

		private bool _isTht;

		/// <summary>
		/// Holds the handle from NativeMethods.CreateMutex, named after the printer, or IntPtr.Zero
		/// when IsDirect is true.
		/// </summary>
		private IntPtr _printerMutex;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string Alias
		{
			get
			{
				return _alias;
			}
			set
			{
				_alias = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}

		public int Rotation
		{
			get
			{
				return _rotation;
			}
			set
			{
				_rotation = value;
			}
		}

		/// <summary>
		/// Backed by _physicalRotation. The constructor never sets it, so it starts at 0.
		/// </summary>
		public int RotationControlVar
		{
			get
			{
				return _physicalRotation;
			}
			set
			{
				_physicalRotation = value;
			}
		}

		public bool IsTht
		{
			get
			{
				return _isTht;
			}
			set
			{
				_isTht = value;
			}
		}

		public IntPtr PrinterMutex
		{
			get
			{
				return _printerMutex;
			}
			set
			{
				_printerMutex = value;
			}
		}

		/// <summary>
		/// Substring test of Name against a resource string. It fails if Name is null.
		/// </summary>
		public bool IsDirect => Name.Contains(ResourceStrings.LookupString(28578));

		public List<PrinterTrayItem> Trays { get; set; } = new List<PrinterTrayItem>();

		public PrinterItem(string name, string alias, bool enabled, int rotation, bool isTht)
		{
			Name = name;
			Alias = alias;
			Enabled = enabled;
			Rotation = rotation;
			IsTht = isTht;
			// IsDirect reads Name, so Name must be assigned before this line runs.
			PrinterMutex = ((!IsDirect) ? NativeMethods.CreateMutex(IntPtr.Zero, bInitialOwner: false, Name) : IntPtr.Zero);
		}

		public int GetRotation()
		{
			// Example: Rotation 90 with RotationControlVar 180 returns 180. RotationControlVar 45
			// is not a listed angle, so the result is 90. If RotationControlVar is left at its
			// default 0, the result is 0 even though Rotation is 90.
			if (RotationControlVar != Rotation)
			{
				int num = RotationControlVar;
				switch (num)
				{
				case 0:
				case 90:
				case 180:
				case 270:
					return RotationControlVar;
				}
			}
			return Rotation;
		}

		public override string ToString()
		{
			// Convert.ToInt32 turns each boolean into 1 or 0 for the formatted text.
			return string.Format(ResourceStrings.LookupString(28646), Name, Alias, Convert.ToInt32(Enabled), Rotation, Convert.ToInt32(IsTht));
		}
	}
}

namespace SyvaTor.Services
{
	public class PrintEnginesHost : IPrintEnginesHost
	{
		public const short ADDON_SPECIFIC_DRIVER_PACK = 32;

		public const short ADDON_PRINT_TO_PDF = 64;

		public const int DefaultSleepInterval = 250;

		public const string TryingNumberExceeded = "Cannot create an engine. The max trying attempts number was reached.";

		public PrintEnginesHost(bool isSdpFeatureAvailable, bool isPdfFeatureAvailable)
		{
			IsSdpFeatureAvailable = isSdpFeatureAvailable;
			IsPdfFeatureAvailable = isPdfFeatureAvailable;
		}

		public bool IsSdpFeatureAvailable { get; private set; }

		public bool IsPdfFeatureAvailable { get; private set; }

		/// <summary>
		/// With the default attempts of int.MaxValue, this keeps retrying with no pause until it
		/// succeeds or the token is cancelled. If attempts is zero or negative, the loop is skipped
		/// and the method throws at once.
		/// </summary>
		public PrintEngine CreateLppa(int attempts = int.MaxValue, ApplicationType type = ApplicationType.ENTERPRISE_CS_PRO_LV, CancellationToken token = default(CancellationToken))
		{
			PrintEngine result = null;
			int num = 0;
			TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(28601), TracingLevel.TL_DEBUG, ResourceStrings.LookupString(28666), ResourceStrings.LookupString(28452));
			while (num < attempts)
			{
				// Cancellation is checked before and after each try, so it surfaces as
				// OperationCanceledException rather than the generic exception below.
				token.ThrowIfCancellationRequested();
				try
				{
					// Passes isForTktx true. Apart from its trace strings, this is the only
					// difference from CreateQuaneTra.
					result = new PrintEngine(isDotOrLppaStudio: true, isForTktx: true, IsSdpFeatureAvailable, IsPdfFeatureAvailable);
					TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(28601), TracingLevel.TL_DEBUG, ResourceStrings.LookupString(28666), ResourceStrings.LookupString(28512), result.Pid);
					break;
				}
				catch (Exception exception)
				{
					TraceManager.Instance.WriteError(ResourceStrings.LookupString(28601), TracingLevel.TL_ERROR, ResourceStrings.LookupString(28666), ResourceStrings.LookupString(28501), ResourceStrings.LookupString(26757));
					TraceManager.Instance.WriteError(ResourceStrings.LookupString(28601), TracingLevel.TL_ERROR_EXTENDED, ResourceStrings.LookupString(28666), ExceptionHelper.BuildExceptionMessage(exception));
				}
				token.ThrowIfCancellationRequested();
				// num stops at attempts before the loop exits, so it cannot overflow even at
				// int.MaxValue.
				num++;
			}
			// result stays null only when every attempt threw or no attempt ran.
			if (result == null)
			{
				throw new Exception(ResourceStrings.LookupString(26781));
			}
			return result;
		}

		/// <summary>
		/// Uses the same retry and cancellation loop as CreateLppa, but builds the engine with
		/// isForTktx false.
		/// </summary>
		public PrintEngine CreateQuaneTra(int attempts = int.MaxValue, CancellationToken token = default(CancellationToken))
		{
			PrintEngine result = null;
			int num = 0;
			TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(26710), TracingLevel.TL_DEBUG, ResourceStrings.LookupString(27048), ResourceStrings.LookupString(27065));
			while (num < attempts)
			{
				token.ThrowIfCancellationRequested();
				try
				{
					result = new PrintEngine(isDotOrLppaStudio: true, isForTktx: false, IsSdpFeatureAvailable, IsPdfFeatureAvailable);
					TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(26710), TracingLevel.TL_DEBUG, ResourceStrings.LookupString(27048), ResourceStrings.LookupString(27036), result.Pid);
					break;
				}
				catch (Exception exception)
				{
					TraceManager.Instance.WriteError(ResourceStrings.LookupString(26710), TracingLevel.TL_ERROR, ResourceStrings.LookupString(27048), ResourceStrings.LookupString(27075), ResourceStrings.LookupString(26931));
					TraceManager.Instance.WriteError(ResourceStrings.LookupString(26710), TracingLevel.TL_ERROR_EXTENDED, ResourceStrings.LookupString(27048), ExceptionHelper.BuildExceptionMessage(exception));
				}
				token.ThrowIfCancellationRequested();
				num++;
			}
			if (result == null)
			{
				throw new Exception(ResourceStrings.LookupString(26942));
			}
			return result;
		}
	}
}
