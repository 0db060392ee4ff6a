/*
 * Rejects aliases that contain any listed punctuation character, and sends each outcome as a bool
 * through the default Messenger so listeners can track whether the alias is valid.
 */
using Manager.Properties;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;

namespace Manager.ViewModel {
    public class AliasValidationRule : ValidationRule {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo) {
            var val = value as string;
            if(!string.IsNullOrEmpty(val) && val.IndexOfAny("&#'{[-|`^@,°]=+}¨$%*!§;:\"\\/()?<>".ToCharArray()) >= 0) {
                Messenger.Default.Send(false);
                return new ValidationResult(false, Resources.ValidAliasText);
            }
            // Null, empty or non-string values reach here and count as valid.
            Messenger.Default.Send(true);
            return ValidationResult.ValidResult;
        }
    }
}
