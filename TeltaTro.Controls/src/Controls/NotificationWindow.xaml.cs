/*
 * Drives the notification panel: a list bound to the shared TeltaTroNotifications collection, with
 * commands to run, remove or clear notifications, search filtering, and keyboard and mouse
 * handling. The list's view is live-sorted by NotificationComparer, using the SortDirection in
 * effect when SetListSource is called. Searching swaps the list source for a filtered snapshot,
 * and emptying the search box swaps the shared collection back in. Selecting items marks them
 * read; double-click or Return runs a notification's command URI, and Delete removes the selected
 * ones.
 */
using static TeltaTro.Commands.MapBasicCommand;
using TeltaTro.Types;
using Syncfusion.Windows.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TeltaTro.Controls
{
    /// <summary>
    ///  Interaction logic for NotificationWindow.xaml
    /// </summary>
    internal partial class NotificationWindow : UserControl, INotifyPropertyChanged
    {
        #region Constructors and Destructor

        public NotificationWindow()
        {
            // The commands are created before InitializeComponent because these properties raise
            // no change notification, so XAML bindings that read them during loading would
            // otherwise get null.
            Clear = new DelegateCommand<INotification>(OnClear);
            ClearAll = new DelegateCommand<INotification>(OnClearAll);
            ProcessCommandUri = new DelegateCommand<INotification>(OnExecuteNotification);
            InitializeComponent();
            // Descending is set before any SetListSource call, so the comparer built there sorts
            // newest first.
            SortDirection = ListSortDirection.Descending;
            TeltaTroNotifications.InternalNotificationCollection.CollectionChanged += InternalNotificationCollection_CollectionChanged;
        }


        /// <summary>
        /// If new items are been added to TeltaTroNotification, ensure that it is scrolled into view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InternalNotificationCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e?.NewItems != null && e.NewItems.Count > 0)
            {
                // Scrolls to the last item in the underlying collection, which is the newest
                // addition by insertion order rather than by the displayed sort order; in a
                // filtered view that item may not be present.
                NotificationList.ScrollIntoView(TeltaTroNotifications.InternalNotificationCollection[TeltaTroNotifications.InternalNotificationCollection.Count - 1]);
            }
        }
        #endregion Constructors and Destructor

        #region Public Properties

        /// <summary>
        /// Gets clear command
        /// </summary>
        public ICommand Clear { get; private set; }

        /// <summary>
        /// Gets process command uri
        /// </summary>
        public ICommand ProcessCommandUri { get; private set; }

        /// <summary>
        /// Gets clear all
        /// </summary>
        public ICommand ClearAll { get; private set; }

        /// <summary>
        /// Execute the notification
        /// </summary>
        /// <param name="notification"></param>
        public void OnExecuteNotification(INotification notification)
        {
            // A notification without a command URI does nothing when executed.
            if (notification == null || string.IsNullOrWhiteSpace(notification.CommandUri))
            {
                return;
            }
            try
            {
                // Embedded double quotes are doubled so the URI stays inside one quoted string; a
                // URI of a"b is sent as run uri "a""b". Any failure running it is swallowed.
                CommandController.RunMapBasicCommand(@"run uri """ + notification.CommandUri.Replace("\"", "\"\"") + @"""", false, false);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public void OnClear(INotification notification)
        {
            if (notification != null)
            {
                try
                {
                    // Removing from the shared collection updates the full list directly; a
                    // filtered snapshot from a search keeps the item until the source is reset.
                    TeltaTroNotifications.InternalNotificationCollection.Remove(notification);
                }
                catch (Exception)
                {
                    //ignored
                }
            }
        }

        /// <summary>
        /// Clears All notifications
        /// </summary>
        /// <param name="notification"></param>
        public void OnClearAll(INotification notification)
        {
            // The argument is not used; every notification in the shared collection is removed.
            try
            {
                TeltaTroNotifications.InternalNotificationCollection.Clear();
            }
            catch (Exception)
            {
                // ignored
            }
        }


        /// <summary>
        /// Gets the scroll viewer within the list
        /// </summary>
        public ScrollViewer NotificationScrollViewer
        {
            get { return ControlUtil.FindChild<ScrollViewer>(this.NotificationList, ""); }
        }


        /// <summary>
        /// Sets the source for the list
        /// </summary>
        /// <param name="notifications"></param>
        public void SetListSource(ICollection<INotification> notifications)
        {
            // The default view is cast to ListCollectionView, which is what WPF returns for
            // list-based collections such as the ObservableCollection types used here.
            var list = (ListCollectionView)CollectionViewSource.GetDefaultView(notifications);
            // Live sorting on NotificationTime re-sorts the view when a notification's time
            // changes, not only when items are added.
            list.IsLiveSorting = true;
            list.LiveSortingProperties.Add("NotificationTime");
            // The comparer captures SortDirection now, so a later change to SortDirection takes
            // effect only on the next SetListSource call.
            IComparer sorter = new NotificationComparer { Direction = SortDirection };
            list.CustomSort = sorter;
            NotificationList.ItemsSource = list;
        }

        #endregion Public Properties

        #region Sorting Properties and support dp 



        /// <summary>
        /// Gets or sets the sorting method.
        /// </summary>
        public SortColumn SortingMethod
        {
            get { return _sortingmethod; }
            set
            {
                _sortingmethod = value;
                OnPropertyChanged("SortingMethod");
            }
        }

        /// <summary>
        /// Gets or sets the sort direction.
        /// </summary>
        public ListSortDirection SortDirection
        {
            get { return _sortdirection; }
            set
            {
                _sortdirection = value;
                OnPropertyChanged("SortDirection");
            }

        }

        private SortColumn _sortingmethod;
        private ListSortDirection _sortdirection;

        #endregion 

        #region Private members

        public event PropertyChangedEventHandler PropertyChanged;

        private void SearchBoxUserControl_OnSearch(object sender, RoutedEventArgs e)
        {
            var searchBoxUserControl = sender as SearchBoxUserControl;
            if (searchBoxUserControl != null && searchBoxUserControl.SearchTermsBox.HasText)
            {
                // Search title, message and owner
                var searchterms = searchBoxUserControl.SearchTermsBox.Text.ToLower().Split(' ');

                // Filter on search terms
                var items = TeltaTroNotifications.InternalNotificationCollection
                    .Where(x => searchterms.Any(y => (x.Title.ToLower().Contains(y) ||
                      x.Message.ToLower().Contains(y) ||
                      x.Owner.ToLower().Contains(y)) && !String.IsNullOrWhiteSpace(y)));

                // Results are copied into a new collection, so notifications added or removed
                // afterwards do not show until the search is rerun or cleared.
                var observableItems = new ObservableCollectionEx<INotification>();
                observableItems.AddRange(items);

                SetListSource(observableItems);
            }
        }

        private void SearchBoxUserControl_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var searchBoxUserControl = sender as SearchBoxUserControl;
            if (searchBoxUserControl != null
               && searchBoxUserControl.SearchTermsBox.Text.Length == 0)
            {
                // Clearing the search box restores the shared, live collection as the list source.
                SetListSource(TeltaTroNotifications.InternalNotificationCollection);
            }
        }


        



       
        private void NotificationList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (NotificationList.SelectedItem is INotification selectedNotification)
            {
                OnExecuteNotification(selectedNotification);
            }
        }

        private void NotificationList_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            //set items as read
            foreach (var item in e.AddedItems)
            {
                if (item is INotification notificationToChange)
                {
                    // Selecting a notification by click, keyboard or select-all marks it read.
                    notificationToChange.Unread = false;
                }
            }


        }

        private void NotificationList_OnKeyUp(object sender, KeyEventArgs e)
        {


            bool controlKeyIsDown = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
            //select all handling
            if (e.Key == Key.A && controlKeyIsDown)
            {
                // Ctrl+A adds every item in the current view to the selection.
                foreach (var item in NotificationList.Items)
                {
                    NotificationList.SelectedItems.Add(item);
                }

                e.Handled = true;
                return;
            }

            //delete selected items
            if (e.Key == Key.Delete)
            {
                // Selected items are copied first because each removal changes SelectedItems,
                // which cannot be enumerated while it is being modified.
                var itemstoDelete = new List<INotification>();
                foreach (var item in NotificationList.SelectedItems)
                {
                    if (item is INotification notificationToDelete)
                    {
                        itemstoDelete.Add(notificationToDelete);
                    }
                }

                foreach (var itemToDelete in itemstoDelete)
                {
                    OnClear(itemToDelete);
                }


                e.Handled = true;
                return;
            }


            if (e.Key == Key.Return)
            {
                // Return runs only the primary selected notification, even when several are
                // selected.
                if (NotificationList.SelectedItem is INotification selectedNotification)
                {
                    OnExecuteNotification(selectedNotification);
                }

                e.Handled = true;
                return;
            }


        }

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Private members
    }
}
