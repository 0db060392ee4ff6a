/*
 * Holds one printer tray's name and its alias text for an editable table, and decides what tooltip
 * to show. Changing Alias copies the text into ToolTip and sends a
 * PrinterTrayAliasesValidationMessage through the default Messenger. Validation marks a row by
 * setting ColorEdit to the red brush, after which ToolTip shows an error text instead of the
 * alias. CheckInternalDuplicates turns the row red when the same entry appears twice within this
 * alias. SetAliasTooltipVisibility measures the alias text and enables the tooltip only when the
 * text does not fit its box.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.Properties;

namespace Manager.ViewModel
{
    public class PrinterTrayItem : ObservableObject, ICloneable
    {
        public string PrinterName { get; set; } = string.Empty;
        private bool _isSelected;
        private bool _isToolTipEnabled;
        private bool _isCurrent;
        private string _trayName;
        private string _alias = string.Empty;
        /// <summary>
        /// Index 0 is the normal text brush and index 1 the error brush. ColorEdit is compared with
        /// these instances by reference, so the error state is set by assigning EditColors[1]
        /// itself, not an equal new brush.
        /// </summary>
        public static readonly Brush[] EditColors = new Brush[2] { new SolidColorBrush(Colors.Black), new SolidColorBrush(Colors.Red) };
        private Brush _colorEdit = EditColors[0];
        private string _toolTip = string.Empty;

        public PrinterTrayItem(string printerName, string trayName, string alias)
        {
            _trayName = trayName;
            _alias = alias;
            PrinterName = printerName;
        }

        public string TrayName { get { return _trayName; } set { _trayName = value; } }

        public string Alias { get { return _alias; } 
            set
            {
                if (_alias != value)
                {
                    _alias = value;
                    // Set before the notifications so ToolTip shows the new alias, unless the row
                    // is already red.
                    ToolTip = _alias;
                    RaisePropertyChanged(()=>Alias);
                    // Sent after every real change so subscribers can validate again.
                    Messenger.Default.Send(new PrinterTrayAliasesValidationMessage());
                }
            }
        }

        /// <summary>
        /// Determines whether the tooltip with the alias value in the view should be displayed or not.
        /// </summary>
        /// <param name="columnWidth"> - a width of the column's text box in the printer trays table in the view.</param>
        /// <param name="padding">- spacing in pixels between the right edge of the alias and the right edge of the text box.</param>
        public void SetAliasTooltipVisibility(double columnWidth, double padding = 12)
        {
            // An empty or whitespace-only alias gets no tooltip at all.
            if (string.IsNullOrWhiteSpace(Alias))
            {
                IsToolTipEnabled = false;
                return;
            }
            // A row in the error state always shows its tooltip, whatever the width, because the
            // tooltip carries the error text.
            if (ColorEdit == EditColors[1])
            {
                IsToolTipEnabled = true;
                return;
            }

            // Measures with the configured font when a font name is set, otherwise with the system
            // message font. The size follows the same test on FontName, so a configured size is
            // ignored when no name is set.
            string fontFamily = string.IsNullOrEmpty(Settings.Default.FontName)
                ? SystemFonts.MessageFontFamily.Source
                : Settings.Default.FontName;

            double fontSize = string.IsNullOrEmpty(Settings.Default.FontName)
                ? SystemFonts.MessageFontSize
                : Settings.Default.FontSize;

            var fmtText = new FormattedText(Alias, CultureInfo.CurrentUICulture,
                CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight,
                new Typeface(fontFamily),
                fontSize,
                Brushes.Black);
            // Enabled when the text is at least as wide as the box minus padding. With a column of
            // 100 and padding of 12 the limit is 88, so an alias measuring 90 gets a tooltip and
            // one measuring 80 does not.
            IsToolTipEnabled = !(fmtText.Width < columnWidth - padding);
        }

         public Brush ColorEdit
        {
            get { return _colorEdit; }
            set
            {
                if (_colorEdit != value)
                {
                    _colorEdit = value;
                    RaisePropertyChanged(() => ColorEdit);
                    // Goes through the ToolTip setter, which itself puts in the error text while
                    // the row is red; leaving the red state puts Alias back.
                    ToolTip = _colorEdit == EditColors[1]
                        ? (HasInternalAliasDuplicates ? Resources.AliasHasDuplicatesText : Resources.AliasErrorText) : Alias;
                }
            }
        }

         /// <summary>
         /// Set only by CheckInternalDuplicates; it picks which of the two error texts the red
         /// state shows.
         /// </summary>
         private bool HasInternalAliasDuplicates { get; set; }

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                if (_toolTip != value)
                {
                    // While the row is red the assigned value is discarded and the matching error
                    // text is stored instead.
                    _toolTip = _colorEdit == EditColors[1]
                         ? (HasInternalAliasDuplicates
                             ? Resources.AliasHasDuplicatesText
                             : Resources.AliasErrorText)
                         : value;
                    RaisePropertyChanged(() => ToolTip);
                }
            }
        }
 
        /// <summary>
        /// Validates the aliases from the Alias property.
        /// </summary>
        public void CheckInternalDuplicates()
        {
            // Entries are split on ';' and compared exactly, and only the whole string is trimmed.
            // So "a;b;a" has duplicates, while "a; a" does not, because the second entry keeps its
            // leading space.
            HasInternalAliasDuplicates = Alias.Trim().Split(';').GroupBy(item => item).Any(group => group.Count() > 1);
            // Only sets red; a false result does not clear an existing error colour.
            if (HasInternalAliasDuplicates)
            {
                ColorEdit = EditColors[1];
            }
        }

        public bool IsToolTipEnabled
        {
            get
            {
                return _isToolTipEnabled;
            }
            set
            {
                if (_isToolTipEnabled != value)
                {
                    _isToolTipEnabled = value;
                    RaisePropertyChanged(() => IsToolTipEnabled);
                }
            }
        }

        public override string ToString()
        {
            // Tray name and alias are joined by the U+001E record-separator character.
            return string.Format("{0}\u001E{1}", TrayName, Alias);
        }

        public object Clone()
        {
            // Copies only the three constructor values; tooltip, colour and selection state start
            // at their defaults.
            return new PrinterTrayItem(PrinterName, TrayName, Alias);
        }
    }
}
