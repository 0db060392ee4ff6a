/*
 * Defines the launcher's main WPF window; constructing it only loads the layout declared in its
 * XAML.
 */
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows;
using WcfLauncher.RemoteManager;

namespace WcfLauncher
{
	/// <summary>
	///     Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			// Elements named in the XAML stay null until this call runs.
			this.InitializeComponent();
		}
	}
}
