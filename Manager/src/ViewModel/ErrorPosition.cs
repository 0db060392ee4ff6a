/*
 * Pairs a compiler error with a display message and an integer position. ToString returns only the
 * message, so any list bound to these objects shows that text.
 */
using System.CodeDom.Compiler;

namespace Manager.ViewModel
{
    public class ErrorPosition
    {
        public ErrorPosition(string message, int position, CompilerError error)
        {
            Message = message;
            Position = position;
            Error = error;
        }

        public string Message { get; private set; }

        public int Position { get; private set; }

        public CompilerError Error { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
