/*
 * Loads a syndication feed once, at construction, and splits its items into two bindable article
 * lists: one for items tagged "Getting Started" and one for items tagged "News". LoadContent reads
 * the feed address from app settings, fetches it through the credential manager and parses it with
 * SyndicationFeed. It then sets each list's title, clears its URL and replaces the list with a new
 * collection. Any exception during fetch, parse or list building is caught and sets CanReachRss to
 * false. ShowGettingStartedText is derived from ShowGettingStartedStories, so that setter raises
 * change notices for both.
 */
using TeltaTro.MelsaNex.micm;
using TeltaTro.Controls.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Xml;
using TeltaTro.Controls.Models;

namespace TeltaTro.Controls.ViewModels
{
    public class DynamicContentViewModel : ViewModelBase
    {
        #region PrivateMembers

        /// <summary>
        /// Starts true, so ShowGettingStartedText starts false.
        /// </summary>
        private bool _showGettingStartedStories = true;
        private string _gettingStartedArticleListTitle;
        private string _gettingStartedArticleListUrl;
        /// <summary>
        /// Initialised empty so bindings see an empty list rather than null until a feed loads, or
        /// when loading fails.
        /// </summary>
        private ObservableCollection<TopicArticle> _gettingStartedArticleList = new ObservableCollection<TopicArticle>();
        private string _newsArticleListTitle;
        private string _newsArticleListUrl;
        private ObservableCollection<TopicArticle> _newsArticleList = new ObservableCollection<TopicArticle>();
        /// <summary>
        /// Stays false until a feed has been parsed, and is assigned only in LoadContent.
        /// </summary>
        private bool _canReachRss;

        #endregion

        public DynamicContentViewModel()
        {
            // The feed request and parsing run inside the constructor, before the instance is
            // returned.
            LoadContent();
        }
        
        #region PublicMembers

        public bool ShowGettingStartedStories
        {
            get { return _showGettingStartedStories; }
            set
            {
                if (value != _showGettingStartedStories)
                {
                    _showGettingStartedStories = value;
                    OnPropertyChanged("ShowGettingStartedStories");
                    // Raised as well because ShowGettingStartedText has no field of its own and
                    // reads this value.
                    OnPropertyChanged("ShowGettingStartedText");
                }
            }
        }

        public bool ShowGettingStartedText
        {
            // No setter, so changes reach bindings only through the notice raised by
            // ShowGettingStartedStories.
            get { return !ShowGettingStartedStories; }
        }

        public string GettingStartedArticleListTitle
        {
            get { return _gettingStartedArticleListTitle; }
            set
            {
                if (_gettingStartedArticleListTitle != value)
                {
                    _gettingStartedArticleListTitle = value;
                    OnPropertyChanged("GettingStartedArticleListTitle");
                }
            }
        }

        public string GettingStartedArticleListUrl
        {
            get { return _gettingStartedArticleListUrl; }
            set
            {
                if (_gettingStartedArticleListUrl != value)
                {
                    _gettingStartedArticleListUrl = value;
                    OnPropertyChanged("GettingStartedArticleListUrl");
                }
            }
        }

        public ObservableCollection<TopicArticle> GettingStartedArticleList
        {
            get { return _gettingStartedArticleList; }
            set
            {
                // No equality check, so every assignment raises a notice; LoadContent assigns a
                // new collection on each load rather than editing this one.
                _gettingStartedArticleList = value;
                OnPropertyChanged("GettingStartedArticleList");
            }
        }

        public string NewsArticleListTitle
        {
            get { return _newsArticleListTitle; }
            set
            {
                if (_newsArticleListTitle != value)
                {
                    _newsArticleListTitle = value;
                    OnPropertyChanged("NewsArticleListTitle");
                }
            }
        }

        public string NewsArticleListUrl
        {
            get { return _newsArticleListUrl; }
            set
            {
                if (_newsArticleListUrl != value)
                {
                    _newsArticleListUrl = value;
                    OnPropertyChanged("NewsArticleListUrl");
                }
            }
        }

        public ObservableCollection<TopicArticle> NewsArticleList
        {
            get { return _newsArticleList; }
            set
            {
                _newsArticleList = value;
                OnPropertyChanged("NewsArticleList");
            }
        }

        public bool CanReachRss
        {
            get { return _canReachRss; }
            set 
            { 
                // Raises a notice on every assignment, even when the value is unchanged.
                _canReachRss = value;
                OnPropertyChanged("CanReachRss");
            }
        }
        #endregion

        #region Methods

        public void LoadContent()
        {
            // Falls back to a fixed local address when the WelcomeRssUrl setting is absent.
            var defaultRssFeedUrl = ConfigurationManager.AppSettings["WelcomeRssUrl"] ??
                                     "http://127.0.0.1/WelcomeWindow/WelcomeWindow.xml";
            try
            {
                // Any failure from here on, including a malformed address rejected by new Uri, is
                // caught below and sets CanReachRss to false.
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(IntPtr.Zero, new Uri(defaultRssFeedUrl), 5, 5, false))
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        using (var reader = new XmlTextReader(responseStream))
                        {
                            // A null resolver stops the reader from fetching external entities or
                            // DTDs that the feed refers to.
                            reader.XmlResolver = null;
                            var feed = SyndicationFeed.Load(reader);
                            // Set before the lists are built, so an exception thrown by
                            // PopulateListFromRssFeed still ends with CanReachRss set back to
                            // false in the catch.
                            CanReachRss = true;

                            GettingStartedArticleListTitle = Resources.WelcomeWindow_GettingStarted_Text;
                            // Set to null on every successful load.
                            GettingStartedArticleListUrl = null;
                            var topicArticle = new List<TopicArticle>();
                            // Articles are collected in a plain list first and then wrapped in a
                            // new ObservableCollection, so bindings get one replacement notice
                            // rather than one per added item.
                            PopulateListFromRssFeed(feed, "Getting Started", topicArticle);
                            GettingStartedArticleList = new ObservableCollection<TopicArticle>(topicArticle);

                            NewsArticleListTitle = Resources.WelcomeWindow_TeltaTroNews_Text;
                            NewsArticleListUrl = null;
                            var topicArticle1 = new List<TopicArticle>();
                            PopulateListFromRssFeed(feed, "News", topicArticle1);
                            NewsArticleList = new ObservableCollection<TopicArticle>(topicArticle1);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Lists assigned before the failure keep their new values and the rest keep their
                // old ones, which on the first load are the empty collections from the field
                // initialisers.
                CanReachRss = false;
            }
        }

        #endregion

        #region Static Helper Methods

        /// <summary>
        /// Populates a collection of articles from an RSS feed.
        /// </summary>
        /// <param name="feed">The feed.</param>
        /// <param name="category">The category.</param>
        /// <param name="articles">The articles.</param>
        private static void PopulateListFromRssFeed(SyndicationFeed feed, string category, ICollection<TopicArticle> articles)
        {
            // Items are scanned in feed order, so articles keep that order, and an item tagged
            // with both categories ends up in both lists.
            foreach (var item in feed.Items)
            {
                if (item != null)
                {
                    // Category names are compared with exact, case-sensitive string equality.
                    if (item.Categories.Any(itemCategory => itemCategory.Name == category))
                    {
                        // Needs a summary, a title and at least one link; if any is missing, the
                        // exception leaves this method and ends LoadContent in its catch.
                        var topicArticle = new TopicArticle(item.Summary.Text, item.Title.Text, item.Links[0].Uri.ToString());

                        //if more than one link, assume one is for an image to display
                        if (item.Links.Count > 1)
                        {
                            // Errors while reading the second link, such as a null media type, are
                            // swallowed here, so the article is still added, only without an
                            // image.
                            try
                            {
                                // Example: a media type of "image/png" matches, while "text/html"
                                // leaves the image fields unset.
                                if (item.Links[1].MediaType.ToLower().StartsWith("image"))
                                {
                                    topicArticle.ImageUrl = item.Links[1].Uri.ToString();
                                    // A positive link length is used as the image height,
                                    // otherwise the height is 100. Example: a length of 240 gives
                                    // ImageHeight 240, and a length of 0 gives 100.
                                    if (item.Links[1].Length > 0)
                                    {
                                        topicArticle.ImageHeight = item.Links[1].Length;
                                    }
                                    else
                                        topicArticle.ImageHeight = 100;
                                }
                            }
                            catch (Exception)
                            {
                                //no problem - won't display image
                            }
                        }
                        articles.Add(topicArticle);
                    }
                }
            }
        }
        
        private static void GetCategoriesFromRssFeed(SyndicationFeed feed, ICollection<string> categories)
        {
            foreach (var item in feed.Items)
            {
                foreach (var category in item.Categories)
                {
                    if (category != null && !categories.Contains(category.Name))
                    {
                        categories.Add(category.Name);
                    }
                }
            }
        } 
        #endregion

    }
}
