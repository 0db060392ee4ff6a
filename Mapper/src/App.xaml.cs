using System;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Mapper.Models.Messages;
using Mapper.ViewModel;

namespace Mapper
{
	/// <summary>
	/// Le Mapper : MAPPER.exe "[appariement]" (lancé ainsi par le Manager) ouvre l'appariement
	/// donné, ou l'assistant d'un nouvel appariement s'il n'existe pas encore.
	/// </summary>
	public partial class App
	{
		static App()
		{
			DispatcherHelper.Initialize();
		}

		private void App_OnStartup(object sender, StartupEventArgs e)
		{
			var model = new MainViewModel();
			bool opened = e.Args.Length > 0 && model.OpenMap(e.Args[0]);
			var window = new MainWindow(model);
			MainWindow = window;
			window.Show();
			if (!opened) window.NewMap();
		}

		private void App_OnActivated(object sender, EventArgs e)
		{
			Messenger.Default.Send(new ActivationApplicationMessage(true));
		}

		private void App_OnDeactivated(object sender, EventArgs e)
		{
			Messenger.Default.Send(new ActivationApplicationMessage(false));
		}
	}
}
