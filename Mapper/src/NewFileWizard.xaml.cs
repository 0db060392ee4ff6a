/*
 * Hosts the new-file wizard window around a NewFileViewModel and keeps it in step with
 * application-wide messages sent through the default MVVM Light messenger. A Uri message points
 * the embedded help browser at a new page, a LanguageMessage reloads the help page and the first
 * two option names from the localized resources, and an ActivationApplicationMessage ties Topmost
 * to application activation and restores keyboard focus. The three registrations are removed when
 * the window starts closing, and key presses are passed to the view model before the controls see
 * them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Mapper.Models.Messages;
using Mapper.ViewModel;

namespace Mapper;

/// <summary>
///     Interaction logic for NewFileWizard.xaml
/// </summary>
public partial class NewFileWizard
{
    public NewFileWizard()
    {
        InitializeComponent();
    }

    public NewFileWizard(NewFileViewModel model) : this()
    {
        DataContext = model;
        Messenger.Default.Register<Uri>(this, action =>
        {
            helpBrowser.Source = action;
        });
        // Indexes 0 and 1 are renamed directly, so this handler expects AllOptions to hold at
        // least two entries.
        Messenger.Default.Register<LanguageMessage>(this, action =>
        {
            if (DataContext is BaseWizardViewModel viewModel)
            {
                helpBrowser.Source = viewModel.HelpUri;
                viewModel.AllOptions[0].Name = Properties.Resources.HeaderText;
                viewModel.AllOptions[1].Name = Properties.Resources.FooterText;
            }
        });
        Messenger.Default.Register<ActivationApplicationMessage>(this, action =>
        {
            Topmost = action.IsActive;
            // Focus is restored only on activation, and only when the view model's remembered
            // element is currently visible.
            if (action.IsActive)
                if (DataContext is BaseWizardViewModel { FocusedElement.IsVisible: true } viewModel)
                    Keyboard.Focus(viewModel.FocusedElement);
        });
        // Unregistering here stops a closed wizard from still reacting to later broadcasts.
        Closing += delegate(object sender, CancelEventArgs args)
        {
            Messenger.Default.Unregister<Uri>(this);
            Messenger.Default.Unregister<LanguageMessage>(this);
            Messenger.Default.Unregister<ActivationApplicationMessage>(this);
        };
        // If the main window is not a MainWindow, the conditional call does nothing and the wizard
        // keeps its default position.
        Loaded += (sender, args) => (Application.Current.MainWindow as MainWindow)?.MoveWizard();
        helpBrowser.Source = model.HelpUri;
        // PreviewKeyDown tunnels from the window down, so the view model sees each key before the
        // focused control handles it.
        PreviewKeyDown += delegate(object sender, KeyEventArgs args)
        {
            if (DataContext is BaseWizardViewModel viewModel) viewModel.PreviewKeyDown(args);
        };
    }
}
