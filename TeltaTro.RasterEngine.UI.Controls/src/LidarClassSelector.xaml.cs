/*
 * Two WPF user controls. LidarClassSelector takes a collection of LidarClass items through its
 * ItemsSource dependency property and keeps a working copy in RunningList, which is shown in the
 * RunningDG grid. The grid is refreshed when cmb raises Closed and after the add button copies an
 * entry row into ItemsSource. In both cases the new list is handed to the grid through the
 * dispatcher at Background priority rather than assigned at once. LoadTransform only exposes a
 * ContainerWindow dependency property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Interaction logic for LidarClassSelector.xaml
    /// </summary>
    public partial class LidarClassSelector : UserControl, INotifyPropertyChanged
    {

        public LidarClassSelector()
        {
            InitializeComponent();
            cmb.Closed += Cmb_DropDownClosed;
        }

        private LidarClass EditableClassification = new LidarClass();

        /// <summary>
        /// Working list shown in RunningDG. It is replaced as a whole by the ItemsSource change
        /// callback, by the sort on close and by BtnAdd_Click, never edited as a list.
        /// </summary>
        IEnumerable<LidarClass> RunningList;
        private void Cmb_DropDownClosed(object sender, EventArgs e)
        {
            if (this.RunningDG != null && RunningDG != null)
            {
                var tmp = RunningDG.ItemsSource as IEnumerable<LidarClass>;
                // The second OrderBy is a stable sort, so it becomes the primary key and the first
                // survives only as a tie-break. Rows with IsItemValid false come first, and within
                // each group selected rows precede unselected ones. For example, [valid
                // unselected, invalid, valid selected] becomes [invalid, valid selected, valid
                // unselected].
                RunningList = tmp.OrderBy(y => y.IsSelected == false).OrderBy(x => x.IsItemValid).ToList();
                // Queued at Background priority, so the grid's source is swapped only after the
                // dispatcher's higher-priority work has run.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    RunningDG.ItemsSource = RunningList;
                }), DispatcherPriority.Background, null);
            }
        }
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
           "ItemsSource", typeof(ObservableCollection<LidarClass>), typeof(LidarClassSelector), new FrameworkPropertyMetadata(null, OnItemsSourcePropertyChanged));

        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(LidarClassSelector), new FrameworkPropertyMetadata(null, OnCaptionChanged));


        private static void OnCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LidarClassSelector classSelector = (LidarClassSelector)d;
            // A null caption leaves the button's previous content unchanged.
            if (classSelector.Caption != null)
            {
                classSelector.CaptionButton.Content = classSelector.Caption;
            }
        }

        private static void OnItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LidarClassSelector classSelector = d as LidarClassSelector;

            if (e.NewValue != null)
            {
                // The control works on a copy, so the prepend and later sorts do not change the
                // bound collection.
                classSelector.RunningList = new ObservableCollection<LidarClass>(e.NewValue as IEnumerable<LidarClass>);

                // BtnAdd_Click reads its entry from a row with IsItemValid false. When the source
                // has no such row, a default-constructed LidarClass is put first. A null source
                // gives an empty list instead.
                if (classSelector.RunningList.FirstOrDefault(x => x.IsItemValid == false) == null)
                {
                    classSelector.RunningList = new ObservableCollection<LidarClass>(classSelector.RunningList.Prepend(new LidarClass()));
                }
            }
            else
                classSelector.RunningList = new ObservableCollection<LidarClass>();
        }


        public ObservableCollection<LidarClass> ItemsSource
        {
            get => (ObservableCollection<LidarClass>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }
        public virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            short code = short.MaxValue;
            // code starts at short.MaxValue and is overwritten by each TryParse the lambda runs.
            var newRow = RunningList.FirstOrDefault(x => x.IsItemValid == false && short.TryParse(x?.ClassCode, out code));

            // The lambda may have set code while testing other rows, so it is parsed again to
            // match newRow. A blank row with no numeric code adds nothing.
            if (newRow == null || !short.TryParse(newRow?.ClassCode, out code))
                return;
            // Matching compares the exact ClassCode strings of valid items, so "05" and "5" count
            // as different codes.
            var CurrentItem = ItemsSource.FirstOrDefault(x => x.ClassCode == newRow.ClassCode && x.IsItemValid == true);
            if (CurrentItem == null)
            {
                // Index 1 keeps the first item in place, so ItemsSource needs at least one item or
                // Insert throws ArgumentOutOfRangeException.
                ItemsSource.Insert(1, new LidarClass(newRow.ClassCode, newRow.ClassName, true, true));
            }
            else
            {
                    // For an existing class, codes below 19 are only reselected and keep their
                    // name, while 19 and above also take the entered name. Entering 7 selects
                    // class 7 unchanged; entering 40 selects class 40 and renames it.
                    if (code < 19)
                {
                    CurrentItem.IsSelected = true;
                }
                else
                {
                    CurrentItem.IsSelected = true;
                    CurrentItem.ClassName = newRow.ClassName;
                }
            }
            // resetting common values
            newRow.ClassCode = String.Empty;
            newRow.ClassName = String.Empty;
            // Rebuilt from ItemsSource rather than the sorted list, so a new item shows at its
            // inserted position until cmb next closes.
            RunningList = ItemsSource.ToList();
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                RunningDG.ItemsSource = RunningList;
            }), DispatcherPriority.Background, null);
        }


    }

    #region LoadTransform.xaml.cs
    public partial class LoadTransform : UserControl
    {
        /// <summary>
        /// Window bound to the control. It is registered without metadata, so it defaults to null.
        /// </summary>
        public Window ContainerWindow
        {
            get => (Window)GetValue(ContainerWindowProperty);
            set => SetValue(ContainerWindowProperty, value);
        }
        public static readonly DependencyProperty ContainerWindowProperty =
            DependencyProperty.Register("ContainerWindow", typeof(Window), typeof(LoadTransform));

        public LoadTransform()
        {
            InitializeComponent();

        }

    }
    #endregion
}
