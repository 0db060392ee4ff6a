/*
 * Event data for a user notification that carries resource ids for the title and message rather
 * than finished text, plus its type and any values to fill into the message. Every property is set
 * once in the constructor and is read-only to handlers.
 */
using System;
using KernelModel.KernelObjects;

namespace KernelModel.KernelEvents
{
	public class NotificationEventArgs : EventArgs
	{
		private NotificationType _notificationType;

        private string _titleID;

        private string _messageID;

        private object[] _messageParams;

        public NotificationType NotificationType
        {
            get { return _notificationType; }
            private set { _notificationType = value; }
        }

        public string TitleID
        {
            get { return _titleID; }
            private set { _titleID = value; }
        }

        public string MessageID
        {
            get { return _messageID; }
            private set { _messageID = value; }
        }

        public object[] MessageParams
        {
            get { return _messageParams; }
            private set { _messageParams = value; }
        }

        /// <summary>
        /// Through params the format values can be passed inline, for example ("T", "M", type, 3,
        /// "x") gives MessageParams {3, "x"}, and with none given it is an empty array.
        /// </summary>
        public NotificationEventArgs(string titleID, string messageID, NotificationType notificationType, params object[] args)
		{
            TitleID = titleID;
            MessageID = messageID;
            MessageParams = args;
            NotificationType = notificationType;
		}
	}
}
