namespace KernelModel.Properties
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal sealed partial class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KernelModel.PluginInterface.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string Completed
		{
			get
			{
				return ResourceManager.GetString("Completed", resourceCulture);
			}
		}

		internal static string ExceptionOfTypeOccurred
		{
			get
			{
				return ResourceManager.GetString("ExceptionOfTypeOccurred", resourceCulture);
			}
		}

		internal static string ExpiredDate
		{
			get
			{
				return ResourceManager.GetString("ExpiredDate", resourceCulture);
			}
		}

		internal static string LicenseExpiring
		{
			get
			{
				return ResourceManager.GetString("LicenseExpiring", resourceCulture);
			}
		}

		internal static string LicenseLostConnection
		{
			get
			{
				return ResourceManager.GetString("LicenseLostConnection", resourceCulture);
			}
		}

		internal static string Message1
		{
			get
			{
				return ResourceManager.GetString("msg1", resourceCulture);
			}
		}

		internal static string Message10
		{
			get
			{
				return ResourceManager.GetString("msg10", resourceCulture);
			}
		}

		internal static string Message108
		{
			get
			{
				return ResourceManager.GetString("msg108", resourceCulture);
			}
		}

		internal static string Message11
		{
			get
			{
				return ResourceManager.GetString("msg11", resourceCulture);
			}
		}

		internal static string Message12
		{
			get
			{
				return ResourceManager.GetString("msg12", resourceCulture);
			}
		}

		internal static string Message13
		{
			get
			{
				return ResourceManager.GetString("msg13", resourceCulture);
			}
		}

		internal static string Message15
		{
			get
			{
				return ResourceManager.GetString("msg15", resourceCulture);
			}
		}

		internal static string Message158
		{
			get
			{
				return ResourceManager.GetString("msg158", resourceCulture);
			}
		}

		internal static string Message17
		{
			get
			{
				return ResourceManager.GetString("msg17", resourceCulture);
			}
		}

		internal static string msg17_2
		{
			get
			{
				return ResourceManager.GetString("msg17_2", resourceCulture);
			}
		}

		internal static string Message2
		{
			get
			{
				return ResourceManager.GetString("msg2", resourceCulture);
			}
		}

		internal static string Message206
		{
			get
			{
				return ResourceManager.GetString("msg206", resourceCulture);
			}
		}

		internal static string Message207
		{
			get
			{
				return ResourceManager.GetString("msg207", resourceCulture);
			}
		}

		internal static string Message208
		{
			get
			{
				return ResourceManager.GetString("msg208", resourceCulture);
			}
		}

		internal static string msg208_2
		{
			get
			{
				return ResourceManager.GetString("msg208_2", resourceCulture);
			}
		}

		internal static string Message21
		{
			get
			{
				return ResourceManager.GetString("msg21", resourceCulture);
			}
		}

		internal static string Message210
		{
			get
			{
				return ResourceManager.GetString("msg210", resourceCulture);
			}
		}

		internal static string Message212
		{
			get
			{
				return ResourceManager.GetString("msg212", resourceCulture);
			}
		}

		internal static string Message215
		{
			get
			{
				return ResourceManager.GetString("msg215", resourceCulture);
			}
		}

		internal static string Message216
		{
			get
			{
				return ResourceManager.GetString("msg216", resourceCulture);
			}
		}

		internal static string msg216_2
		{
			get
			{
				return ResourceManager.GetString("msg216_2", resourceCulture);
			}
		}

		internal static string msg216_3
		{
			get
			{
				return ResourceManager.GetString("msg216_3", resourceCulture);
			}
		}

		internal static string Message217
		{
			get
			{
				return ResourceManager.GetString("msg217", resourceCulture);
			}
		}

		internal static string Message218
		{
			get
			{
				return ResourceManager.GetString("msg218", resourceCulture);
			}
		}

		internal static string Message219
		{
			get
			{
				return ResourceManager.GetString("msg219", resourceCulture);
			}
		}

		internal static string Message22
		{
			get
			{
				return ResourceManager.GetString("msg22", resourceCulture);
			}
		}

		internal static string Message220
		{
			get
			{
				return ResourceManager.GetString("msg220", resourceCulture);
			}
		}

		internal static string Message221
		{
			get
			{
				return ResourceManager.GetString("msg221", resourceCulture);
			}
		}

		internal static string Message222
		{
			get
			{
				return ResourceManager.GetString("msg222", resourceCulture);
			}
		}

		internal static string Message223
		{
			get
			{
				return ResourceManager.GetString("msg223", resourceCulture);
			}
		}

		internal static string Message224
		{
			get
			{
				return ResourceManager.GetString("msg224", resourceCulture);
			}
		}

		internal static string Message235
		{
			get
			{
				return ResourceManager.GetString("msg235", resourceCulture);
			}
		}

		internal static string Message236
		{
			get
			{
				return ResourceManager.GetString("msg236", resourceCulture);
			}
		}

		internal static string Message237
		{
			get
			{
				return ResourceManager.GetString("msg237", resourceCulture);
			}
		}

		internal static string Message238
		{
			get
			{
				return ResourceManager.GetString("msg238", resourceCulture);
			}
		}

		internal static string Message240
		{
			get
			{
				return ResourceManager.GetString("msg240", resourceCulture);
			}
		}

		internal static string Message243
		{
			get
			{
				return ResourceManager.GetString("msg243", resourceCulture);
			}
		}

		internal static string Message245
		{
			get
			{
				return ResourceManager.GetString("msg245", resourceCulture);
			}
		}

		internal static string Message246
		{
			get
			{
				return ResourceManager.GetString("msg246", resourceCulture);
			}
		}

		internal static string Message256
		{
			get
			{
				return ResourceManager.GetString("msg256", resourceCulture);
			}
		}

		internal static string Message257
		{
			get
			{
				return ResourceManager.GetString("msg257", resourceCulture);
			}
		}

		internal static string Message27
		{
			get
			{
				return ResourceManager.GetString("msg27", resourceCulture);
			}
		}

		internal static string msg27_2
		{
			get
			{
				return ResourceManager.GetString("msg27_2", resourceCulture);
			}
		}

		internal static string Message3
		{
			get
			{
				return ResourceManager.GetString("msg3", resourceCulture);
			}
		}

		internal static string Message30
		{
			get
			{
				return ResourceManager.GetString("msg30", resourceCulture);
			}
		}

		internal static string Message310
		{
			get
			{
				return ResourceManager.GetString("msg310", resourceCulture);
			}
		}

		internal static string Message311
		{
			get
			{
				return ResourceManager.GetString("msg311", resourceCulture);
			}
		}

		internal static string Message312
		{
			get
			{
				return ResourceManager.GetString("msg312", resourceCulture);
			}
		}

		internal static string Message313
		{
			get
			{
				return ResourceManager.GetString("msg313", resourceCulture);
			}
		}

		internal static string Message314
		{
			get
			{
				return ResourceManager.GetString("msg314", resourceCulture);
			}
		}

		internal static string Message315
		{
			get
			{
				return ResourceManager.GetString("msg315", resourceCulture);
			}
		}

		internal static string Message316
		{
			get
			{
				return ResourceManager.GetString("msg316", resourceCulture);
			}
		}

		internal static string Message317
		{
			get
			{
				return ResourceManager.GetString("msg317", resourceCulture);
			}
		}

		internal static string Message318
		{
			get
			{
				return ResourceManager.GetString("msg318", resourceCulture);
			}
		}

		internal static string Message319
		{
			get
			{
				return ResourceManager.GetString("msg319", resourceCulture);
			}
		}

		internal static string Message32
		{
			get
			{
				return ResourceManager.GetString("msg32", resourceCulture);
			}
		}

		internal static string msg32_2
		{
			get
			{
				return ResourceManager.GetString("msg32_2", resourceCulture);
			}
		}

		internal static string Message320
		{
			get
			{
				return ResourceManager.GetString("msg320", resourceCulture);
			}
		}

		internal static string Message321
		{
			get
			{
				return ResourceManager.GetString("msg321", resourceCulture);
			}
		}

		internal static string Message322
		{
			get
			{
				return ResourceManager.GetString("msg322", resourceCulture);
			}
		}

		internal static string Message323
		{
			get
			{
				return ResourceManager.GetString("msg323", resourceCulture);
			}
		}

		internal static string Message324
		{
			get
			{
				return ResourceManager.GetString("msg324", resourceCulture);
			}
		}

		internal static string Message325
		{
			get
			{
				return ResourceManager.GetString("msg325", resourceCulture);
			}
		}

		internal static string Message33
		{
			get
			{
				return ResourceManager.GetString("msg33", resourceCulture);
			}
		}

		internal static string msg33_2
		{
			get
			{
				return ResourceManager.GetString("msg33_2", resourceCulture);
			}
		}

		internal static string Message330
		{
			get
			{
				return ResourceManager.GetString("msg330", resourceCulture);
			}
		}

		internal static string Message34
		{
			get
			{
				return ResourceManager.GetString("msg34", resourceCulture);
			}
		}

		internal static string Message35
		{
			get
			{
				return ResourceManager.GetString("msg35", resourceCulture);
			}
		}

		internal static string msg35_2
		{
			get
			{
				return ResourceManager.GetString("msg35_2", resourceCulture);
			}
		}

		internal static string Message36
		{
			get
			{
				return ResourceManager.GetString("msg36", resourceCulture);
			}
		}

		internal static string msg36_2
		{
			get
			{
				return ResourceManager.GetString("msg36_2", resourceCulture);
			}
		}

		internal static string Message37
		{
			get
			{
				return ResourceManager.GetString("msg37", resourceCulture);
			}
		}

		internal static string Message38
		{
			get
			{
				return ResourceManager.GetString("msg38", resourceCulture);
			}
		}

		internal static string Message39
		{
			get
			{
				return ResourceManager.GetString("msg39", resourceCulture);
			}
		}

		internal static string Message4
		{
			get
			{
				return ResourceManager.GetString("msg4", resourceCulture);
			}
		}

		internal static string Message40
		{
			get
			{
				return ResourceManager.GetString("msg40", resourceCulture);
			}
		}

		internal static string Message41
		{
			get
			{
				return ResourceManager.GetString("msg41", resourceCulture);
			}
		}

		internal static string Message42
		{
			get
			{
				return ResourceManager.GetString("msg42", resourceCulture);
			}
		}

		internal static string Message43
		{
			get
			{
				return ResourceManager.GetString("msg43", resourceCulture);
			}
		}

		internal static string Message44
		{
			get
			{
				return ResourceManager.GetString("msg44", resourceCulture);
			}
		}

		internal static string Message5
		{
			get
			{
				return ResourceManager.GetString("msg5", resourceCulture);
			}
		}

		internal static string Message56
		{
			get
			{
				return ResourceManager.GetString("msg56", resourceCulture);
			}
		}

		internal static string Message57
		{
			get
			{
				return ResourceManager.GetString("msg57", resourceCulture);
			}
		}

		internal static string Message58
		{
			get
			{
				return ResourceManager.GetString("msg58", resourceCulture);
			}
		}

		internal static string Message60
		{
			get
			{
				return ResourceManager.GetString("msg60", resourceCulture);
			}
		}

		internal static string Message7
		{
			get
			{
				return ResourceManager.GetString("msg7", resourceCulture);
			}
		}

		internal static string Message8
		{
			get
			{
				return ResourceManager.GetString("msg8", resourceCulture);
			}
		}

		internal static string Message9
		{
			get
			{
				return ResourceManager.GetString("msg9", resourceCulture);
			}
		}

		internal static string NotCompleted
		{
			get
			{
				return ResourceManager.GetString("NotCompleted", resourceCulture);
			}
		}

		internal static string SockeCloseErrorText
		{
			get
			{
				return ResourceManager.GetString("SockeCloseErrorText", resourceCulture);
			}
		}

		internal static string Started
		{
			get
			{
				return ResourceManager.GetString("Started", resourceCulture);
			}
		}

		internal static string Stopped
		{
			get
			{
				return ResourceManager.GetString("Stopped", resourceCulture);
			}
		}
	}
}
