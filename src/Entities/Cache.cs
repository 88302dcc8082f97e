// Holds a stand-in: Cache.UserInterfaceLabel stands for the program's labels and gives the key's own text.
using System;

namespace SYMETRO.Entities
{
    public enum UserMessageEventEnum
    {
        OK,
        Okay,
        Normal,
        Message,
        Complete,
        Warning,
        Error,
        Erroneous,
        ErrorEvent,
        ImportantInformation,
        ControlledInformation,
        CriticalSystemFailure
    }

    /// <summary>
    /// What the whole program shares: its name, the dates the store can hold, the labels and the
    /// status message.
    /// </summary>
    public class Cache
    {
        public static event EventHandler StatusMessageChanged;

        public static string ApplicationName
        {
            get { return "Common Transfer File"; }
        }

        public static DateTime DBMinDate
        {
            get { return new DateTime(1900, 1, 1); }
        }

        public static DateTime DBMaxDate
        {
            get { return new DateTime(2079, 6, 6); }
        }

        public static string LastStatusMessage { get; private set; }
        public static UserMessageEventEnum LastStatusKind { get; private set; }

        public static void StatusMessage(string message)
        {
            StatusMessage(message, UserMessageEventEnum.Message);
        }

        public static void StatusMessage(string message, UserMessageEventEnum kind)
        {
            LastStatusMessage = message;
            LastStatusKind = kind;
            if (StatusMessageChanged != null)
            {
                StatusMessageChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The text shown for a label key; the keys are the English labels themselves.
        /// </summary>
        public static string UserInterfaceLabel(string label)
        {
            return label;
        }
    }
}
