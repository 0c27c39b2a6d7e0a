using TeltaTro.RasterEngine.UI.ViewModels.Processing;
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
    /// Interaction logic for CreateVRT.xaml.
    /// </summary>
    public partial class CreateVRT : Controls.PropertyGridContainer
    {
        #region Private Variables

        private Thumb _thumb;
        private Border _border;

        #endregion Private Variables
        #region Constructor

        public CreateVRT()
        {
            InitializeComponent();

            this.LoadResourceDictionary("CreateVRTDictionary.xaml");

            this._propertyGrid.CustomFilter = new Controls.BaseFilter();
            this._propertyGrid.GiveFeedback += _propertyGrid_GiveFeedback;
            // Deferred to Loaded priority because the grid's template parts do not exist in the
            // visual tree during construction.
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

        /// <summary>
        /// Both fields keep their last value when a later search finds nothing, so a stale thumb or
        /// border can remain.
        /// </summary>
        private void AttachThumb()
        {
            //start recurssive search for the thumb by Name Thumb
            FindChildElement(_propertyGrid, "Combine_Thumb");
            // With no thumb found, dragging does nothing until a later mouse press finds one.
            if (this._thumb != null)
            {
                // Called on every mouse press, so each call adds the handler again and one drag
                // can fire it several times.
                this._thumb.DragDelta += Thumb_DragDelta;
            }
        }

        /// <summary>
        /// Revealing the main border when thumb is draged. Because the main will be collapsed and hidden in propertygrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            try
            {
                if (this._border != null)
                {
                    // Sets an explicit height from the rendered one, so a negative drag shrinks
                    // the border; a result below zero makes WPF throw, which the catch absorbs.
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
                // A null comes in when a visual child is not a FrameworkElement, and that whole
                // branch is skipped.
                if (uiElement is FrameworkElement element)
                {
                    if (!(element.Name is null))
                    {
                        // The names are fixed here, so the elementName argument has no effect on
                        // what is found.
                        if (element.Name == "Combine_Thumb")
                        {
                            this._thumb = element as Thumb;
                        }

                        if (element.Name == "CombineStructureBorder")
                        {
                            this._border = element as Border;
                        }
                    }

                    // Walks the whole subtree depth-first; a later match overwrites an earlier one
                    // with the same name.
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

        /// <summary>
        /// Searches again on each press, because rows hidden or rebuilt by the grid can replace the
        /// thumb and border.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            AttachThumb();
            base.OnPreviewMouseLeftButtonDown(e);
        }

        #endregion Constructor
    }
}
