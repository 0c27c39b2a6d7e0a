/*
 * Code-behind for a topic panel that exposes a topic name, links, image height, article items,
 * background opacity, font sizes and a connection flag as dependency properties. The control sets
 * itself as DataContext, so bindings in its XAML that have no explicit source read these
 * properties directly. Links are opened by passing URL strings to Process.Start, either from a
 * hyperlink's RequestNavigate event or through the cached OpenUrlCommand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using TeltaTro.MelsaNex.Controls;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for TopicArticleListControl.xaml
    /// </summary>
    public partial class TopicArticleListControl
    {
        public static readonly DependencyProperty TopicNameProperty = DependencyProperty.Register("TopicName", typeof(string), typeof(TopicArticleListControl), new PropertyMetadata(""));
        public static readonly DependencyProperty TopicUrlProperty = DependencyProperty.Register("TopicUrl", typeof(string), typeof(TopicArticleListControl), new PropertyMetadata(""));
        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(TopicArticleListControl), new PropertyMetadata(""));
        /// <summary>
        /// Defaults are written as double literals because a dependency property's default must
        /// match its registered type; an int 100 would make registration throw.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(TopicArticleListControl), new PropertyMetadata(100.0));
        /// <summary>
        /// The registered callback takes no action, so setting ItemSource only stores the value.
        /// </summary>
        public static readonly DependencyProperty ItemSourceProperty = DependencyProperty.Register("ItemSource", typeof(System.Collections.IEnumerable), typeof(TopicArticleListControl), new PropertyMetadata(null, PropertyChangedCallback));
        /// <summary>
        /// Defaults to fully opaque.
        /// </summary>
        public static readonly DependencyProperty BackgroundOpacityProperty = DependencyProperty.Register("BackgroundOpacity", typeof(double), typeof(TopicArticleListControl), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ArticleTitleFontSizeProperty =
            DependencyProperty.Register("ArticleTitleFontSize", typeof(double), typeof(TopicArticleListControl), new PropertyMetadata(14.0));

        public static readonly DependencyProperty ArticleBodyFontSizeProperty =
            DependencyProperty.Register("ArticleBodyFontSize", typeof(double), typeof(TopicArticleListControl), new PropertyMetadata(14.0));

        public static readonly DependencyProperty TopicTitleFontSizeProperty =
            DependencyProperty.Register("TopicTitleFontSize", typeof(double), typeof(TopicArticleListControl), new PropertyMetadata(24.0));

        /// <summary>
        /// Reads as true until the host sets it.
        /// </summary>
        public static readonly DependencyProperty HasInternetConnectionProperty =
            DependencyProperty.Register("HasInternetConnection", typeof(bool), typeof(TopicArticleListControl),
                new PropertyMetadata(true));

        /// <summary>
        /// Backing field for OpenUrlCommand, filled on first read.
        /// </summary>
        private ICommand _openUrlCommand;

        public TopicArticleListControl()
        {
            InitializeComponent();
            // Bindings on this control's own properties written in a parent's XAML without an
            // explicit source now resolve against the control itself, not against the parent's
            // data context.
            DataContext = this;
        }

        public string TopicName
        {
            get { return (string) GetValue(TopicNameProperty); }
            set { SetValue(TopicNameProperty, value); }
        }

        public string TopicUrl
        {
            get { return (string) GetValue(TopicUrlProperty); }
            set { SetValue(TopicUrlProperty, value); }
        }

        public string ImageUrl
        {
            get { return (string) GetValue(ImageUrlProperty); }
            set { SetValue(ImageUrlProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double) GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        /// <summary>
        /// Typed as the non-generic IEnumerable, so any collection can be supplied.
        /// </summary>
        public System.Collections.IEnumerable ItemSource
        {
            get { return (System.Collections.IEnumerable) GetValue(ItemSourceProperty); }
            set { SetValue(ItemSourceProperty, value); }
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
        }

        public double BackgroundOpacity
        {
            get => (double)GetValue(BackgroundOpacityProperty);
            set => SetValue(BackgroundOpacityProperty, value);
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Passes the link's URI string straight to Process.Start.
            Process.Start(e.Uri.ToString());
        }

        public double ArticleTitleFontSize
        {
            get { return (double) GetValue(ArticleTitleFontSizeProperty); }
            set { SetValue(ArticleTitleFontSizeProperty, value); }
        }

        public double ArticleBodyFontSize
        {
            get { return (double) GetValue(ArticleBodyFontSizeProperty); }
            set { SetValue(ArticleBodyFontSizeProperty, value); }
        }

        public double TopicTitleFontSize
        {
            get { return (double) GetValue(TopicTitleFontSizeProperty); }
            set { SetValue(TopicTitleFontSizeProperty, value); }
        }

        public bool HasInternetConnection
        {
            get { return (bool) GetValue(HasInternetConnectionProperty); }
            set { SetValue(HasInternetConnectionProperty, value); }
        }

        public ICommand OpenUrlCommand
        {
            get
            {
                // Created on first access and reused afterwards, so every binding receives the
                // same command instance.
                return _openUrlCommand ?? (_openUrlCommand = new RelayCommand(OpenUrlExecute));
            }
        }

        private static void OpenUrlExecute(object o)
        {
            // Non-string parameters become null and, like empty or whitespace strings, start
            // nothing; e.g. "  " is ignored.
            string url = o as string;

            if (!string.IsNullOrWhiteSpace(url))
            {
                Process.Start(url);
            }
        }
    }
}
