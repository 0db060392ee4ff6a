/*
 * Defines small payload classes whose values are fixed at construction, except DoRefreshPrinters,
 * which stays settable, plus a ValidationRule that fails every value.
 */
using System;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace Manager.ViewModel {
    internal class AliasesValidationMessage {
        public bool DoRefreshPrinters { get; set; }

        public AliasesValidationMessage(bool doRefresh) {
            DoRefreshPrinters = doRefresh;
        }
    }

    /// <summary>
    /// Carries no data; it is told apart by its type alone.
    /// </summary>
    internal class PrinterTrayAliasesValidationMessage {
        public PrinterTrayAliasesValidationMessage() { }
    }

    internal class CaretToEndMessage {
        public int Index { get; private set; }

        /// <summary>
        /// Index is 0 when no argument is given.
        /// </summary>
        public CaretToEndMessage(int index = 0) {
            Index = index;
        }
    }

    public class DummyValidationRule : ValidationRule {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo) {
            // Every value fails with an empty error text, so any binding using this rule always
            // stays invalid.
            return new ValidationResult(false, string.Empty);
        }
    }

    internal class AddLogItemMessage {
        public string Message { get; private set; }

        public AddLogItemMessage(string message) {
            Message = message;
        }
    }

    internal class SetLogMessage {
        public string Log { get; private set; }

        public SetLogMessage(string log) {
            Log = log;
        }
    }
}
