// Stand-in for the host's TeltaTro.Types object model (served by the native engine): notifications.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TeltaTro.Types
{
    public enum NotificationType
    {
        // None..Error in the order of the notify icon's BalloonTipIcon, which the shell casts to and from.
        None,
        Info,
        Warning,
        Error,
        Simple,
    }

    /// <summary>A notification shown by the shell (balloon and notification list).</summary>
    public partial interface INotification
    {
        string Title { get; set; }
        string Message { get; set; }
        NotificationType Type { get; set; }
        bool Unread { get; set; }
        string CommandUri { get; set; }
        string Owner { get; set; }
        DateTime NotificationTime { get; }
    }

    /// <summary>Plain notification record.</summary>
    public partial class NotificationObject : CrossAppDomainObject, INotification, INotifyPropertyChanged
    {
        private bool _unread = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; set; }
        public string Message { get; set; }
        public NotificationType Type { get; set; }
        public Point NotificationLocation { get; set; }
        public int TimeToShow { get; set; }
        public bool AddToList { get; set; }
        public string Owner { get; set; }
        public string CommandUri { get; set; }
        public DateTime NotificationTime { get; set; } = DateTime.Now;

        /// <summary>URI of the image shown with the notification.</summary>
        public string Image { get; set; }

        public bool Unread
        {
            get { return _unread; }
            set
            {
                if (_unread == value) return;
                _unread = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>The application's notifications.</summary>
    public partial interface INotifications
    {
        void AddNotification(NotificationObject notification);
    }

    /// <summary>Plain notifications: those marked AddToList go into the shared list, every one raises NotificationAdded.</summary>
    public partial class Notifications : CrossAppDomainObject, INotifications
    {
        /// <summary>Raised for each notification added (the shell shows it).</summary>
        public event EventHandler<NotificationEventArgs> NotificationAdded;

        public void AddNotification(NotificationObject notification)
        {
            if (notification == null)
                return;
            if (notification.AddToList)
                TeltaTroNotifications.InternalNotificationCollection.Add(notification);
            NotificationAdded?.Invoke(this, new NotificationEventArgs(notification, "Added"));
        }
    }

    /// <summary>The notification list the shell's notification window shows.</summary>
    public static partial class TeltaTroNotifications
    {
        public static TeltaTroObservableCollection<INotification> InternalNotificationCollection { get; } = new TeltaTroObservableCollection<INotification>();
    }
}
