/*
 * Resolves job variables, picks a printer and hands its mutex to the print engine, sets static
 * defaults and checks a component version, and temporarily overrides document object properties.
 * LoadPendingUpdates clears PendingUpdates and then applies SET_DOC_OBJ_ variables through
 * UpdateDocProperty, which records each original value. ApplyPendingUpdates later writes those
 * originals back, so it has to run against the same document after the overrides.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Common;
using PluginInterface;
using Dravenex;
using Dravenex.Helpers;

namespace SyvaTor
{
	public partial class Plugin : KernelModel.PluginInterface.IPluginProcess, IPrintPluginContract
	{
		/// <summary>
		/// The primary name wins only if it exists, is non-empty and its Treshold is at least
		/// threshold. The fallback ignores Treshold. Example: primary Treshold 1 with threshold 2
		/// and fallback value "A" returns "A". If the fallback is missing or empty, defaultValue is
		/// returned.
		/// </summary>
		private string ResolveVariable(Dictionary<string, VarItem> variables, string name, string fallbackName, int threshold, string defaultValue)
		{
			if (variables.ContainsKey(name) && !string.IsNullOrEmpty(variables[name].Value) && variables[name].Treshold >= threshold)
				return variables[name].Value;

			if (string.IsNullOrEmpty(fallbackName))
				return defaultValue;

			if (!variables.ContainsKey(fallbackName))
				return defaultValue;

			if (string.IsNullOrEmpty(variables[fallbackName].Value))
				return defaultValue;

			return variables[fallbackName].Value;
		}

		/// <summary>
		/// On failure this returns false with lastError set and rotation 0. On success it replaces
		/// printerName with the matched printer's full name and sets rotation from that printer.
		/// </summary>
		private bool SelectPrinter(ref string printerName, out int rotation, int rotationControlVar, bool autoEnable)
		{
			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.ERROR, Name, "Trying set printer: {0}", printerName);
			rotation = 0;

			if (string.IsNullOrEmpty(printerName))
			{
				lastError = TraceLocalized("RAISE_ALERT", TracingType.Alert, TracingLevel.INFO);
				return false;
			}

			// Printers, the printer flags and the engine mutex fields are read and changed only
			// inside this lock.
			lock (LockObject)
			{
				var filter = new AliasFilter { Alias = printerName };
				PrinterItem printer;

				// The first hit wins, in this order: tray, alias, name prefix, full name. A
				// printer whose tray matches is therefore chosen over one whose full name matches
				// exactly.
				if ((printer = Printers.FirstOrDefault(filter.HasMatchingTray)) == null)
					if ((printer = Printers.FirstOrDefault(filter.HasMatchingAlias)) == null)
						if ((printer = Printers.FirstOrDefault(filter.MatchesNamePrefix)) == null)
							printer = Printers.FirstOrDefault(filter.MatchesFullName);

				if (printer == null)
				{
					lastError = TraceLocalized("RAISE_ALERT_PRINTER", TracingType.Alert, TracingLevel.INFO, printerName);
					return false;
				}

				// A disabled PDF printer is enabled only when autoEnable is set. The new printer
				// list is then written to SettingsFile if that file exists. Without autoEnable the
				// printer is rejected with the same alert as a missing printer.
				if (printer.Name.StartsWith(@"Microsoft Print to PDF", StringComparison.InvariantCultureIgnoreCase) && !printer.Enabled)
				{
					if (autoEnable)
					{
						TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Auto enabling \"Microsoft Print to PDF\" printer...");
						printer.Enabled = true;

						if (File.Exists(SettingsFile))
						{
							var settings = new XmlDocument();
							settings.Load(SettingsFile);
							SavePrinterList(settings);
							settings.Save(SettingsFile);
						}
					}
					else
					{
						lastError = TraceLocalized("RAISE_ALERT_PRINTER", TracingType.Alert, TracingLevel.INFO, printerName);
						return false;
					}
				}

				printer.RotationControlVar = rotationControlVar;


				printerName = printer.Name;
				rotation = printer.GetRotation();

				// An active mutex that belongs to a different printer is released before the new
				// handle is stored. If the same printer is selected again, its mutex stays active.
				if (_engine.PrinterMutex != IntPtr.Zero && _engine.IsMutexActive && _engine.PrinterMutex != printer.PrinterMutex)
				{
					NativeMethods.ReleaseMutex(_engine.PrinterMutex);
					_engine.IsMutexActive = false;
				}

				_engine.PrinterMutex = printer.PrinterMutex;

				return true;
			}
		}

		/// <summary>
		/// Resets the static settings to defaults, for example MaxQuantity is unlimited and
		/// BlankDoc sits beside the entry assembly. Returns true only when the reported component
		/// version matches LicenseVersion. Any exception yields false.
		/// </summary>
		public static bool Init()
		{
			LasUser = string.Empty;
			LabelInfoVer = true;
			RestartPrintEngine = true;
			MaxQuantity = int.MaxValue;
			LasPassword = string.Empty;
			LasPathLab = string.Empty;
			MaxEngines = ServiceSettings.DefaultPrintEnginesCount;
			EngineRebootInterval = 14400;
			ClientIds = string.Empty;
			CloseLabelsOnTimer = 300;
			BlankDoc = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"Blank.sdoc");

			try
			{
				if (QuaneRelUtils.IsQuaneTraRegistrationNeeded())
					QuaneRelUtils.RegisterQuanerel();

				// A null type means the ProgID is not registered, so initialization fails at once.
				Type prgType = Type.GetTypeFromProgID(@"Dravenex.SecureDecrypt");
				if (prgType == null) 
					return false;
				var ss = new Dravenex.SecureDecrypt();
				var instance = Activator.CreateInstance(prgType);
				var ret = instance.GetType().InvokeMember("CreateQueryForEncryptedLab2", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, instance, null);
				var data = ss.DecryptText(ret.ToString(), Dravenex.SecureDecrypt.DecryptPassword.ServerPassword);
				var ds = ss.EncryptText(data, Dravenex.SecureDecrypt.DecryptPassword.ClientPassword);
				var script = instance.GetType().InvokeMember("GetDecryptedScript", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, instance, new object[] { ds });

				QuaneRelInternalVersion = script.GetType().InvokeMember("GetVersionDigitDesignerExe", BindingFlags.GetProperty, null, script, null).ToString();

				// Ends the process whose id the script object reports, after its version string
				// has been read.
				System.Diagnostics.Process.GetProcessById((int)script.GetType().InvokeMember("getpid", BindingFlags.GetProperty, null, script, null)).Kill();

				// A version such as "12.3" splits into "12" and "3", giving cid 12*100+3 = 1203. A
				// string with fewer than two parts throws here, and the catch returns false.
				string[] citd = QuaneRelInternalVersion.Split(new[] { ',', '.' });
				int cid = int.Parse(citd[0]) * 100 + int.Parse(citd[1]);

				if (cid == Dravenex.InstallerInfo.LicenseVersion)
					return true;

				TraceManager.Instance.WriteError(Languages[0], TracingLevel.ERROR, Languages[0], "QuaneRel version not suppported {0},{1}", Dravenex.InstallerInfo.LicenseVersion, cid);
				return false;
			}
			catch (Exception) { return false; }
		}

		/// <summary>
		/// Unknown keys in NameMap are ignored. A trailing "*" on objectName makes the match a
		/// case-insensitive prefix test that updates every matching object. Otherwise only the
		/// first exact match is updated. Each original is recorded as "property\nobject\noriginal".
		/// </summary>
		private void UpdateDocProperty(string propertyKey, string objectName, string value)
		{
			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Setting object property {0}.{1}={2}", propertyKey, objectName, value);

			if (!NameMap.ContainsKey(propertyKey))
			{
				TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Setting object property END");
				return;
			}

			string propertyName = NameMap[propertyKey];
			bool wildcard;

			if (objectName.EndsWith(@"*")) { wildcard = true; objectName = objectName.TrimEnd('*'); }
			else wildcard = false;

			var objects = _engine.Doc.DocObjects;

			for (var i = 0; i < objects.Count; i++)
			{
				var docObject = objects[i];
				string currentName = docObject.Name;
				bool matches = wildcard ? currentName.StartsWith(objectName, StringComparison.InvariantCultureIgnoreCase) : string.Compare(currentName, objectName, StringComparison.InvariantCultureIgnoreCase) == 0;

				if (matches)
				{
					string original = docObject.GetPropertyByName(propertyName);

					TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Setting object property {0}.{1}={2} BACKUP original {1}={3}", currentName, propertyName, value, original);
					docObject.SetPropertyByName(propertyName, value);
					PendingUpdates.Add(string.Format("{0}\n{1}\n{2}", propertyName, currentName, original));
				}

				// Every object fetched is disposed, whether it matched or not, and the collection
				// is disposed after the loop.
				docObject.Dispose();

				if (matches && !wildcard) break;
			}

			objects.Dispose();

			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Setting object property END");
		}

		private void ApplyPendingUpdates()
		{
			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Restoring object property");

			var objects = _engine.Doc.DocObjects;

			foreach (var entry in PendingUpdates)
			{
				// An entry that does not split into exactly three parts is skipped. That includes
				// any entry whose value held a newline.
				var parts = entry.Split('\n');

				if (parts.Length != 3) continue;

				QuaneTra.DocObject docObject = objects[parts[1]];

				// Objects that can no longer be found by name are skipped and not restored.
				if (docObject.IsValid)
				{
					TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Restoring \"{0}\" property \"{1}\" to \"{2}\"", parts[1], parts[0], parts[2]);
					docObject.SetPropertyByName(parts[0], parts[2]);
				}
				docObject.Dispose();
			}

			objects.Dispose();

			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Restoring object property END");
		}

		private void LoadPendingUpdates(Dictionary<string, VarItem> variables)
		{
			// Clearing first means the later restore only covers overrides made for the current
			// variables.
			PendingUpdates.Clear();
			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Setting object property");

			foreach (var variable in variables)
			{
				// Only SET_DOC_OBJ_ variables with Treshold 2 or higher apply. For example, the
				// value "Text1,Hello|Logo*,X" yields two pairs.
				if (variable.Key.StartsWith(@"SET_DOC_OBJ_", StringComparison.InvariantCultureIgnoreCase) && variable.Value.Treshold >= 2)
				{
					string[] entries = variable.Value.Value.Split('|');

					for (var j = 0; j < entries.Length; j++)
					{
						string[] pair = entries[j].Split(',');

						// Pairs without exactly one comma are dropped, so a value containing a
						// comma is never set. The key is uppercased for the NameMap lookup.
						if (pair.Length == 2)
							UpdateDocProperty(variable.Key.ToUpper(), pair[0], pair[1]);
					}
				}
			}
			TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.INFO, Name, "Setting object property END");
		}
	}
}
