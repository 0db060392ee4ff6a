/*
 * Carries a validity flag, optional text and an index, all set once in the constructor and
 * read-only afterwards.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Manager.ViewModel
{
    class ValidationMessage
    {
        public bool IsValid { get; private set; }

        public string Message { get; private set; }

        public int Index { get; private set; }

        public ValidationMessage(bool code, string message, int index = 0)
        {
            IsValid = code;
            Message = message;
            Index = index;
        }
    }
}
