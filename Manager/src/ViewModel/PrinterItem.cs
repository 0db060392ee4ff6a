/*
 * Holds one printer row for binding: names, port, alias list, selection, rotation,
 * thermal-transfer flag and trays, raising change notifications only when a value really changes.
 * Editing Alias copies the text into ToolTip and broadcasts an AliasesValidationMessage so a
 * listener can re-check aliases. The result comes back by setting ColorEdit, where red marks an
 * error and swaps the tooltip for an error text. SetAliasTooltipVisibility reads ColorEdit, so it
 * is only right after the color has been set. ToString turns the item into one stored line.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Manager.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Manager.ViewModel
{
    public class PrinterItem : ObservableObject
    {
        #region Color Edit values

        /// <summary>
        /// Index 0 is the normal text color and index 1 marks an invalid alias. Every check in this
        /// class compares by reference, so the exact instances must be assigned: a new red
        /// SolidColorBrush would not count as an error.
        /// </summary>
        public static readonly Brush[] EditColors =
        {
            new SolidColorBrush(Colors.Black),
            new SolidColorBrush(Colors.Red),
        };

        #endregion

        private bool _isSelected=false;
        private int _rotation=0;
        private bool _isTht=false;

        private bool _isCurrent = false;
        private string _name = string.Empty;
        private string _port = string.Empty;
        private string _alias = string.Empty;
        private bool _isToolTipEnabled = false;
        private string _toolTip = string.Empty;
        private Brush _colorEdit = EditColors[0];
        private string _fullName;

        #region Поля

        public List<PrinterTrayItem> Trays { get; set; } = new List<PrinterTrayItem>();

        #endregion

        /// <summary>
        /// Assigns backing fields directly, so construction sends no notification, tooltip update
        /// or validation message; ColorEdit starts black and IsToolTipEnabled false.
        /// </summary>
        public PrinterItem(string printerFullName, string printerName, string portName, string printerAlias, bool isPrinterSelected, int nPrinterRotation, bool isPrinterTht, string toolTip, List<PrinterTrayItem> printerTrayItems)
        {
            this._fullName = printerFullName;
            this._name = printerName;
            this._port = portName;
            this._alias = printerAlias;
            this._isSelected = isPrinterSelected;
            this._rotation = nPrinterRotation;
            this._isTht = isPrinterTht;
            this._toolTip = toolTip;
            this.Trays = printerTrayItems;
        }

        #region Свойства

        /// <summary>
        /// Полное имя подключенного принтера
        /// вместе с сервером печати (printer name + print server)
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
            set {
                if(_fullName != value)
                {
                    this._fullName = value;
                    this.RaisePropertyChanged(nameof(FullName));
                }
            }
        }
        /// <summary>
        /// Цвет текстового поля для редактирования псевдонимов
        /// </summary>
        public Brush ColorEdit
        {
            get { return _colorEdit; }
            set
            {
                if(_colorEdit != value)
                {
                    _colorEdit = value;
                    RaisePropertyChanged(nameof(ColorEdit));
                    // Red picks the duplicate text when HasInternalAliasDuplicates is set and the
                    // general alias error text otherwise; any other brush restores the alias as
                    // tooltip.
                    ToolTip = ReferenceEquals(_colorEdit, EditColors[1])
                        ? (HasInternalAliasDuplicates ? Properties.Resources.AliasHasDuplicatesText : Properties.Resources.AliasErrorText)
                        : Alias;
                }
            }
        }
        /// <summary>
        /// Описание ошибки при некорректно введенном псевдониме или описание псевдонимов
        /// </summary>
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                if(_toolTip != value)
                {
                    // While the item is red the assigned value is discarded and the error text
                    // kept, so alias edits cannot hide the error; assigning the current tooltip
                    // again does nothing.
                    if(_colorEdit == EditColors[1])
                        _toolTip = HasInternalAliasDuplicates ? Properties.Resources.AliasHasDuplicatesText : Properties.Resources.AliasErrorText;
                    else
                        _toolTip = value;
                    RaisePropertyChanged(nameof(ToolTip));
                }
            }
        }
        public bool IsToolTipEnabled
        {
            get { return _isToolTipEnabled; }
            set
            {
                if(_isToolTipEnabled != value)
                {
                    _isToolTipEnabled = value;
                    RaisePropertyChanged(nameof(IsToolTipEnabled));
                }
            }
        }
        /// <summary>
        /// Set by CheckInternalDuplicates, which splits Alias on ';' and groups pieces exactly,
        /// case-sensitive and untrimmed: "a;b;a" gives true, "a;A" false, and "a;;b;" true because
        /// its two empty pieces match. That method only ever sets ColorEdit to red, never back to
        /// black.
        /// </summary>
        private bool HasInternalAliasDuplicates { get; set; } = false;

        /// <summary>
        /// Имя подключенного принтера
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if(_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Порт подключенного принтера
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                if(_port != value)
                {
                    _port = value;
                    RaisePropertyChanged(nameof(Port));
                }
            }
        }

        /// <summary>
        /// Псевдоним подключенного принтера
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set
            {
                if(_alias != value)
                {
                    _alias = value;
                    // ToolTip is updated first so a bound tooltip shows the new alias; if the item
                    // is red, the ToolTip setter keeps the error text instead.
                    ToolTip = _alias;
                    RaisePropertyChanged(nameof(Alias));
                    // Only announces the change; the listener decides the color, this setter does
                    // not touch ColorEdit.
                    Messenger.Default.Send<AliasesValidationMessage>(new AliasesValidationMessage(false));
                }
            }
        }

        /// <summary>
        /// Выбор (галочка) принтера
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if(_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                }
            }
        }

        /// <summary>
        /// Поворот изображения при печати
        /// </summary>
        public int Rotation
        {
            get { return _rotation; }
            set
            {
                if(_rotation != value)
                {
                    _rotation = value;
                    RaisePropertyChanged(nameof(Rotation));
                    // RotationText is derived from Rotation, so it must be raised as well or its
                    // binding would keep the old text.
                    RaisePropertyChanged(nameof(RotationText));
                }
            }
        }
        public string RotationText
        {
            get
            {
                // For example 90 gives "90°" and 0 gives an empty string.
                return Rotation != 0 ? $"{Rotation}°" : string.Empty;
            }
        }

        /// <summary>
        /// Является ли текущим принтером?
        /// </summary>
        public bool IsCurrent
        {
            get { return _isCurrent; }
            set
            {
                if(_isCurrent != value)
                {
                    _isCurrent = value;
                    RaisePropertyChanged(nameof(IsCurrent));
                }
            }
        }

        /// <summary>
        /// Режим принтера (Thermal-Transfer Mode)
        /// </summary>
        public bool IsTht
        {
            get { return _isTht; }
            set
            {
                if(_isTht != value)
                {
                    _isTht = value;
                    RaisePropertyChanged(nameof(IsTht));
                }
            }
        }

        #endregion

        /// <summary>
        /// Проверяем псевдонимы, используемые в модели печати
        /// на внутренние дубликаты
        /// </summary>
        public void CheckInternalDuplicates()
        {
            //Делим псевдоним по символу ; 
            //чтобы проверить на дубликаты
            HasInternalAliasDuplicates = Alias.Split(';').GroupBy(item => item).Any(group => group.Count() > 1);
            //Если в алиасе обнаружены дубликаты,
            //то указываем это цветом и в подсказке
            if(HasInternalAliasDuplicates)
                ColorEdit = EditColors[1];

        }

        /// <summary>
        /// Shows the tooltip never for a blank alias, always while the alias is in error so the
        /// message can be read, and otherwise only when the rendered alias would not fit the
        /// column.
        /// </summary>
        public void SetAliasTooltipVisibility(double columnWidth, double padding = 12)
        {
            if(string.IsNullOrWhiteSpace(Alias))
            {
                IsToolTipEnabled = false;
                return;
            }
            if(ReferenceEquals(ColorEdit, EditColors[1]))
            {
                IsToolTipEnabled = true;
                return;
            }


            // Family and size both come from settings only when FontName is set; without it the
            // system message font and its size are used even if FontSize has a value.
            var fntFamily = string.IsNullOrEmpty(Settings.Default.FontName) ? SystemFonts.MessageFontFamily.Source : Settings.Default.FontName;
            var fntSize = string.IsNullOrEmpty(Settings.Default.FontName) ? SystemFonts.MessageFontSize : Settings.Default.FontSize;
            var fd = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            var ft = new FormattedText(Alias, CultureInfo.CurrentUICulture, fd, new Typeface(fntFamily), fntSize, Brushes.Black);

            // Example: columnWidth 100 with padding 12 gives a limit of 88; a width of 90 enables
            // the tooltip, 80 leaves it off, and exactly 88 enables it.
            IsToolTipEnabled = !(ft.Width < columnWidth - padding);
        }

        /// <summary>
        /// Сериализация
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{Name},{Port}\u001E{Alias.Trim().Trim(';')}\u001E{Convert.ToInt32(IsSelected)}\u001E{Rotation}\u001E{Convert.ToInt32(IsTht)}";
        }
    }
}
