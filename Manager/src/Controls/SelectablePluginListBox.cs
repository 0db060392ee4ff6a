/*
 * On every key press, moves keyboard focus to the selected item's container, and on Space toggles
 * that plugin's IsSelected flag, which is separate from list selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Manager.ViewModel;

namespace Manager.Controls
{
    public class SelectablePluginListBox : ListBox
    {
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            var container = ItemContainerGenerator.ContainerFromItem(SelectedItem) as UIElement;
            if (container != null)
            {
                container.Focus();
                if (e.Key == Key.Space)
                {
                    if (SelectedItem is SelectablePlugin selectablePlugin)
                    {
                        selectablePlugin.IsSelected = !selectablePlugin.IsSelected;
                    }
                }
            }
            // The event is left unhandled so the key keeps routing after this override.
            e.Handled = false;
        }
    }
}
