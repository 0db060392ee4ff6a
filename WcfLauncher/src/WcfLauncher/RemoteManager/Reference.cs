using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Threading;

namespace WcfLauncher.RemoteManager
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable, DebuggerStepThrough, DataContract(Name = "FenritorWebServerSettings", Namespace = "http://schemas.datacontract.org/2004/07/WcfKernelService")]
	public class FenritorWebServerSettings : IExtensibleDataObject, INotifyPropertyChanged
	{

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return this.extensionDataField;
			}
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public string Adapters
		{
			get
			{
				return this.AdaptersField;
			}
			set
			{
				bool flag = !object.ReferenceEquals(this.AdaptersField, value);
				if (flag)
				{
					this.AdaptersField = value;
					this.RaisePropertyChanged("Adapters");
				}
			}
		}

		[DataMember]
		public string Address
		{
			get
			{
				return this.AddressField;
			}
			set
			{
				bool flag = !object.ReferenceEquals(this.AddressField, value);
				if (flag)
				{
					this.AddressField = value;
					this.RaisePropertyChanged("Address");
				}
			}
		}

		[DataMember]
		public string ErrorMsg
		{
			get
			{
				return this.ErrorMsgField;
			}
			set
			{
				bool flag = !object.ReferenceEquals(this.ErrorMsgField, value);
				if (flag)
				{
					this.ErrorMsgField = value;
					this.RaisePropertyChanged("ErrorMsg");
				}
			}
		}

		[DataMember]
		public int Port
		{
			get
			{
				return this.PortField;
			}
			set
			{
				bool flag = !this.PortField.Equals(value);
				if (flag)
				{
					this.PortField = value;
					this.RaisePropertyChanged("Port");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
			bool flag = propertyChanged != null;
			if (flag)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string AdaptersField;

		[OptionalField]
		private string AddressField;

		[OptionalField]
		private string ErrorMsgField;

		[OptionalField]
		private int PortField;

		private PropertyChangedEventHandler propertyChangedHandler;
	}

	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable, DebuggerStepThrough, DataContract(Name = "FenritorWebServiceSettings", Namespace = "http://schemas.datacontract.org/2004/07/WcfKernelService")]
	public class FenritorWebServiceSettings : IExtensibleDataObject, INotifyPropertyChanged
	{

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return this.extensionDataField;
			}
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public string ErrorMsg
		{
			get
			{
				return this.ErrorMsgField;
			}
			set
			{
				bool flag = !object.ReferenceEquals(this.ErrorMsgField, value);
				if (flag)
				{
					this.ErrorMsgField = value;
					this.RaisePropertyChanged("ErrorMsg");
				}
			}
		}

		[DataMember]
		public string MethodName
		{
			get
			{
				return this.MethodNameField;
			}
			set
			{
				bool flag = !object.ReferenceEquals(this.MethodNameField, value);
				if (flag)
				{
					this.MethodNameField = value;
					this.RaisePropertyChanged("MethodName");
				}
			}
		}

		[DataMember]
		public string Methods
		{
			get
			{
				return this.MethodsField;
			}
			set
			{
				bool flag = !object.ReferenceEquals(this.MethodsField, value);
				if (flag)
				{
					this.MethodsField = value;
					this.RaisePropertyChanged("Methods");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
			bool flag = propertyChanged != null;
			if (flag)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string ErrorMsgField;

		[OptionalField]
		private string MethodNameField;

		[OptionalField]
		private string MethodsField;

		private PropertyChangedEventHandler propertyChangedHandler;
	}
}
