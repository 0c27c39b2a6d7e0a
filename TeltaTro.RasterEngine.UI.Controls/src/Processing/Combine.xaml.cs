/*
 * A property-grid panel for the combine tool whose resizable section is driven by a thumb found in
 * the grid's visual tree. After construction, and again on every left mouse press, AttachThumb
 * walks the grid's visual tree. It looks for the element named "Combine_Thumb" and the border
 * named "CombineStructureBorder" and stores them in _thumb and _border. Dragging the thumb then
 * changes the border's height by the vertical drag distance. The grid uses the plain BaseFilter,
 * and its GiveFeedback handler does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>
    /// Interaction logic for Combine.xaml.
    /// </summary>
    public partial class Combine : Controls.PropertyGridContainer
    {
        #region Private Variables

        /// <summary>
        /// Both fields are set by FindChildElement and stay null until the search finds an element
        /// with that name.
        /// </summary>
        private Thumb _thumb;
        private Border _border;

        #endregion Private Variables

        #region Constructor

        public Combine()
        {
            InitializeComponent();

            this.LoadResourceDictionary("CombineToolDictionary.xaml");
            this._propertyGrid.CustomFilter = new Controls.BaseFilter();
            this._propertyGrid.GiveFeedback += _propertyGrid_GiveFeedback;
            // Queued at Loaded priority so the search runs after the grid's visual tree has been
            // built; in the constructor the visual children generally do not exist yet.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(AttachThumb));
        }

        /// <summary>
        /// Propertygrid Give feedback event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _propertyGrid_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private void AttachThumb()
        {
            //start recurssive search for the thumb by Name Thumb
            FindChildElement(_propertyGrid, "Combine_Thumb");
            // If no thumb was found, no drag handler is attached; the next left mouse press runs
            // the search again.
            if (this._thumb != null)
            {
                this._thumb.DragDelta += Thumb_DragDelta;
            }
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            try
            {
                if (this._border != null)
                {
                    // Example: an ActualHeight of 120 and a drag of -30 give a fixed Height of 90.
                    // A result below zero makes the Height setter throw, and the catch absorbs it.
                    this._border.Height = this._border.ActualHeight + e.VerticalChange;
                }
            }
            catch (Exception)
            {
                //mostly thumb from propertygrid is dragged
            }
        }

        /// <summary>
        /// Finding the thumb control and main grid from the uiElemnt
        /// </summary>
        /// <param name="uiElement"></param>
        /// <param name="elementName"></param>
        private void FindChildElement(FrameworkElement uiElement, string elementName)
        {
            try
            {
                // A child that is not a FrameworkElement arrives here as null, fails this pattern
                // and ends that branch of the recursion.
                if (uiElement is FrameworkElement element)
                {
                    if (!(element.Name is null))
                    {
                        // The search is depth-first over the whole subtree, so if several elements
                        // share a name, the last one visited wins.
                        if (element.Name == "Combine_Thumb")
                        {
                            this._thumb = element as Thumb;
                        }

                        if (element.Name == "CombineStructureBorder")
                        {
                            this._border = element as Border;
                        }
                    }

                    var childsCount = VisualTreeHelper.GetChildrenCount(uiElement);

                    for (int i = 0; i < childsCount; i++)
                    {
                        DependencyObject childUiElement = VisualTreeHelper.GetChild(uiElement, i);

                        FindChildElement(childUiElement as FrameworkElement, elementName);
                    }
                }
            }
            catch (Exception)
            {
                //This is just to make sure not expecting exception
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Repeats the visual-tree search before normal handling, so a thumb that appeared
            // after load can still be found.
            AttachThumb();
            base.OnPreviewMouseLeftButtonDown(e);
        }

        #endregion Constructor
    }
}
