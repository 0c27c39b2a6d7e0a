/*
 * Backs a panel that shows one video from a fixed YouTube playlist. The constructor fetches up to
 * 50 playlist items, either on a thread-pool task or inline, orders them by video publish time and
 * keeps the latest in _playlistItem. That setter raises change notices for the display properties,
 * which read fields from the kept item and fall back to packaged resources or the playlist page
 * when nothing was loaded. Requests go through CredentialManager to a configurable API base, and
 * the nested DataContract classes mirror the JSON the responses are read into. Failed requests are
 * written to debug output and leave the fallbacks showing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.micm;
using miui.Properties;

namespace TeltaTro.Controls.ViewModels
{
	/// <summary>
	/// The view model for the You Tube dockable panel
	/// </summary>
	public class YouTubeViewModel : ViewModelBase
	{
		#region Methods

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		public YouTubeViewModel(bool callAsync = true)
		{
			// With callAsync true the constructor returns before any request; _playlistItem is set
			// later from a pool thread, and its change notices are raised on that thread.
			if (callAsync)
			{
				GetVideosFromPlaylistAsync(_teltaTroPlaylistId, 50);
			}
			else
			{
				PopulatePlaylistItems(_teltaTroPlaylistId, 50);
			}
		}

		/// <summary>The YouTube Data API's address: the YouTubeApiUrl setting, else this machine.</summary>
		private static string YouTubeApiUrl => System.Configuration.ConfigurationManager.AppSettings["YouTubeApiUrl"] ?? "http://127.0.0.1/youtube/v3";

		//Get an API key from Youtube https://developers.google.com/youtube/v3/getting-started 
		private static string _apiKey
		{
			// The key sent with each request is read from TeltaTroConstants.TeltaTroChannel.
			get { return TeltaTroConstants.TeltaTroChannel; }
		}

		/// <summary>
		/// The playlist loaded by the constructor; VideoUrl's fallback points at this same playlist
		/// id.
		/// </summary>
		private const string _teltaTroPlaylistId = "PLaXY9i2sI70fTcVGZ-C_RFu3TfX99Weez";

		private SearchResult _searchResultBackingField;

		/// <summary>
		/// Raises the same display notices as _playlistItem, though the display properties read
		/// only _playlistItem.
		/// </summary>
		private SearchResult _searchResult
		{
			get { return _searchResultBackingField; }
			set
			{
				if (!Equals(_searchResultBackingField, value))
				{
					_searchResultBackingField = value;
					OnPropertyChanged("_searchResult");
					OnPropertyChanged("Thumbnail");
					OnPropertyChanged("VideoTitle");
					OnPropertyChanged("VideoDescription");
					OnPropertyChanged("VideoUrl");
				}
			}
		}

		private Item _playlistResultBackingField;

		/// <summary>
		/// When the value is replaced, bound views are told to re-read Thumbnail, VideoTitle,
		/// VideoDescription and VideoUrl.
		/// </summary>
		private Item _playlistItem
		{
			get { return _playlistResultBackingField; }
			set
			{
				if (!Equals(_searchResultBackingField, value))
				{
					_playlistResultBackingField = value;
					OnPropertyChanged("_playlistItem");
					OnPropertyChanged("Thumbnail");
					OnPropertyChanged("VideoTitle");
					OnPropertyChanged("VideoDescription");
					OnPropertyChanged("VideoUrl");
				}
			}
		}

		/// <summary>
		/// The URL for the thumbnail image
		/// </summary>
		public string Thumbnail
		{
			get
			{
				// Uses the medium thumbnail; a null anywhere in the chain gives the packaged
				// image.
				return (_playlistItem?.snippet?.thumbnails?.Medium?.Url ??
						"pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/TeltaTro_Youtube_Thumbnail.png");
			}
		}

		/// <summary>
		/// The title for the You Tube video
		/// </summary>
		public string VideoTitle
		{
			get { return (_playlistItem?.snippet?.Title ?? Properties.Resources.YouTube_FallbackVideoTitle); }
		}

		/// <summary>
		/// The description for the You Tube video
		/// </summary>
		public string VideoDescription
		{
			get
			{
				// An empty description also falls back to the tooltip text, whereas VideoTitle
				// falls back only on null, so an empty title shows as empty.
				if (!string.IsNullOrEmpty(_playlistItem?.snippet?.description))
				{
					return _playlistItem?.snippet?.description;
				}
				return Properties.Resources.YouTube_FallbackVideoToolTip;
			}
		}

		/// <summary>
		/// URL of the video
		/// </summary>
		public string VideoUrl
		{
			// Links to the single video when contentDetails carries a videoId, else to the whole
			// playlist page.
			get { return _playlistItem?.contentDetails?.videoId != null ? "https://www.youtube.com/watch?v=" + _playlistItem?.contentDetails?.videoId : "https://www.youtube.com/playlist?list=PLaXY9i2sI70fTcVGZ-C_RFu3TfX99Weez"; }
		}

		/// <summary>
		/// Provides a list of videos using the yourtube api. MaxResult is determined by p
		/// </summary>
		/// <param name="channelId"></param>
		/// <param name="maxResults"></param>
		/// <returns></returns>
		private static List<SearchResult> GetVideosFromChannel(string channelId, long maxResults)
		{
			// Queries the search endpoint for the channel's videos, newest first; returns null
			// when the request fails or the response has no items.
			List<SearchResult> _searchResults = null;
			try
			{
				string _youTubeApiUrl = $"{YouTubeApiUrl}/search?key={_apiKey}&part=snippet&channelId={channelId}&maxResults={maxResults}&order=date&type=video";
				// The response is disposed once it has been parsed into the result list.
				using (WebResponse _response = CredentialManager.DefaultCredentialManager.MakeRequest(IntPtr.Zero, new Uri(_youTubeApiUrl), 5, 5, false))
				{
					var _rsp = JsonRequestFactory.GetJsonResponse<SearchListResponse>(_response);

					_searchResults = _rsp?.Items?.ToList<SearchResult>();
				}
			}
			catch (Exception _ex)
			{
				//Dont do anything just return 
				Debug.WriteLine($"{_ex.HResult} - {_ex.Message}");
			}
			return (_searchResults);
		}

		/// <summary>
		/// Provides a list of videos using the you tube api. MaxResult is determined by p
		/// </summary>
		/// <param name="playlistId"></param>
		/// <param name="maxResults"></param>
		/// <returns></returns>
		private static List<Item> GetVideosFromPlaylist(string playlistId, long maxResults)
		{
			List<Item> _searchResults = null;
			try
			{
				// Both snippet and contentDetails parts are requested; contentDetails supplies the
				// sort key and the videoId for VideoUrl.
				string _youTubeApiUrl = $"{YouTubeApiUrl}/playlistItems?part=snippet%2CcontentDetails&maxResults={maxResults}&playlistId={playlistId}&key={_apiKey}&order=date";
				using (WebResponse _response = CredentialManager.DefaultCredentialManager.MakeRequest(IntPtr.Zero, new Uri(_youTubeApiUrl), 5, 5, false))
				{
					var _rsp = JsonRequestFactory.GetJsonResponse<PlaylistItemsResponse>(_response);

					_searchResults = _rsp?.items?.ToList();
				}
			}
			catch (Exception _ex)
			{
				//Dont do anything just return 
				Debug.WriteLine($"{_ex.HResult} - {_ex.Message}");
			}
			return (_searchResults);
		}

		/// <summary>
		/// Get items from the youtube through asynch task
		/// </summary>
		private void GetVideosFromPlaylistAsync(string playlistId, long maxResults = 1)
		{
			// The task is not awaited or kept; the result arrives only through the _playlistItem
			// setter.
			Task _loadTask = Task.Run(() =>
				{
					PopulatePlaylistItems(playlistId, maxResults);
				});
		}

		private void PopulatePlaylistItems(string playlistId, long maxResults = 1)
		{
			var _videoResultList = GetVideosFromPlaylist(playlistId, maxResults);

			// Items are ordered by parsed publish time, and unparsable times are null, which sort
			// first: times t2, none, t1 with t1 < t2 order as none, t1, t2, so Last picks t2.
			var _sortedList = _videoResultList?.OrderBy(x => x.contentDetails.VideoPublishedAt).ToList();

			// A failed fetch or an empty list sets null, leaving every display property on its
			// fallback.
			_playlistItem = _sortedList?.Count > 0 ? _sortedList.Last() : null;
		}

		/// <summary>
		/// Command that opens the URL
		/// </summary>
		private ICommand _openUrlCommand;

		public ICommand OpenUrlCommand
		{
			get
			{
				// Created once on first read and always executable.
				return _openUrlCommand ?? (_openUrlCommand = new RelayCommand(OpenUrlExecute, o => true));
			}
		}

		/// <summary>
		/// Opens the URL
		/// </summary>
		/// <param name="o"></param>
		private static void OpenUrlExecute(object o)
		{
			// A non-string or blank parameter is ignored; any other string is handed to
			// Process.Start as is.
			if (o is string uri && !string.IsNullOrWhiteSpace(uri))
			{
				Process.Start(uri);
			}
		}

		#endregion Methods

		#region Activity Class Definitions
		/// <summary>
		/// Shape of the search endpoint's JSON; DataMember names map the lower-case JSON keys onto
		/// these properties.
		/// </summary>
		[DataContract]
		public class SearchListResponse
		{
			[DataMember(Name = "items")]
			public virtual SearchResult[] Items { get; set; }
		}

		[DataContract]
		public class SearchResult
		{
			[DataMember(Name = "id")]
			public Id Id { get; set; }
			[DataMember(Name = "snippet")]
			public SearchResultSnippet Snippet { get; set; }
		}

		[DataContract]
		public class Id
		{
			[DataMember(Name = "videoId")]
			public string VideoId { get; set; }
		}

		[DataContract]

		public class SearchResultSnippet
		{
			[DataMember(Name = "publishedAt")]
			public string PublishedAtString { get; set; }
			/// <summary>
			/// Parsed on every read; a null or unparsable string gives null.
			/// </summary>
			public virtual DateTime? PublishedAt
			{
				get { return (DateTime.TryParse(PublishedAtString, out DateTime _dt)) ? _dt : (DateTime?)null; }
			}

			[DataMember(Name = "title")]
			public string Title { get; set; }

			[DataMember(Name = "description")]
			public string Description { get; set; }

			[DataMember(Name = "thumbnails")]
			public Thumbnails Thumbnails { get; set; }
		}

		[DataContract]
		public class Thumbnails
		{

			/// <summary>
			/// One entry per thumbnail size; Thumbnail reads only Medium.
			/// </summary>
			[DataMember(Name = "default")]
			public virtual ThumbnailInfo Default { get; set; }

			[DataMember(Name = "high")]
			public virtual ThumbnailInfo High { get; set; }

			[DataMember(Name = "maxres")]
			public virtual ThumbnailInfo Maxres { get; set; }

			[DataMember(Name = "medium")]
			public virtual ThumbnailInfo Medium { get; set; }

			[DataMember(Name = "standard")]
			public virtual ThumbnailInfo Standard { get; set; }
		}

		[DataContract]
		public class ThumbnailInfo
		{

			[DataMember(Name = "url")]
			public virtual string Url { get; set; }

			[DataMember(Name = "height")]
			public virtual long? Height { get; set; }

			[DataMember(Name = "width")]
			public virtual long? Width { get; set; }
		}

		/// <summary>
		/// Thumbnails types each size as ThumbnailInfo rather than this class or its siblings
		/// Medium, High and Standard.
		/// </summary>
		[DataContract]
		public class Default
		{

			[DataMember(Name = "url")]
			public string url { get; set; }
			[DataMember(Name = "width")]
			public int width { get; set; }
			[DataMember(Name = "height")]
			public int height { get; set; }
		}

		[DataContract]
		public class Medium
		{
			[DataMember(Name = "url")]
			public string url { get; set; }
			[DataMember(Name = "width")]
			public int width { get; set; }
			[DataMember(Name = "height")]
			public int height { get; set; }
		}

		[DataContract]
		public class High
		{
			[DataMember(Name = "url")]
			public string url { get; set; }
			[DataMember(Name = "width")]
			public int width { get; set; }
			[DataMember(Name = "height")]
			public int height { get; set; }
		}


		[DataContract]
		public class Standard
		{
			[DataMember(Name = "url")]
			public string url { get; set; }
			[DataMember(Name = "width")]
			public int width { get; set; }
			[DataMember(Name = "height")]
			public int height { get; set; }
		}

		/// <summary>
		/// Nested inside Snippet and names the video a playlist entry refers to.
		/// </summary>
		[DataContract]
		public class ResourceId
		{
			[DataMember(Name = "kind")]
			public string kind { get; set; }
			[DataMember(Name = "videoId")]
			public string videoId { get; set; }
		}

		/// <summary>
		/// Snippet of a playlist entry; Title, description and thumbnails feed VideoTitle,
		/// VideoDescription and Thumbnail.
		/// </summary>
		[DataContract]
		public class Snippet
		{
			[DataMember(Name = "publishedAt")]
			public string PublishedAtString { get; set; }
			public virtual DateTime? PublishedAt
			{
				get { return (DateTime.TryParse(PublishedAtString, out DateTime _dt)) ? _dt : (DateTime?)null; }
			}

			[DataMember(Name = "channelId")]
			public string channelId { get; set; }

			[DataMember(Name = "title")]
			public string Title { get; set; }

			[DataMember(Name = "description")]
			public string description { get; set; }

			[DataMember(Name = "thumbnails")]
			public Thumbnails thumbnails { get; set; }

			[DataMember(Name = "channelTitle")]
			public string channelTitle { get; set; }

			[DataMember(Name = "playlistId")]
			public string playlistId { get; set; }

			[DataMember(Name = "position")]
			public int position { get; set; }

			[DataMember(Name = "resourceId")]
			public ResourceId resourceId { get; set; }
		}

		[DataContract]
		public class ContentDetails
		{
			[DataMember(Name = "videoId")]
			public string videoId { get; set; }

			[DataMember(Name = "videoPublishedAt")]
			public string VideoPublishedAtString { get; set; }
			/// <summary>
			/// Sort key used by PopulatePlaylistItems; null when the string is missing or
			/// unparsable.
			/// </summary>
			public virtual DateTime? VideoPublishedAt
			{
				get { return (DateTime.TryParse(VideoPublishedAtString, out DateTime _dt)) ? _dt : (DateTime?)null; }
			}
		}

		/// <summary>
		/// One playlist entry as returned by the playlistItems endpoint; the panel keeps one of
		/// these.
		/// </summary>
		[DataContract]
		public class Item
		{
			[DataMember(Name = "kind")]
			public string kind { get; set; }

			[DataMember(Name = "etag")]
			public string etag { get; set; }

			[DataMember(Name = "id")]
			public string id { get; set; }

			[DataMember(Name = "snippet")]
			public Snippet snippet { get; set; }

			[DataMember(Name = "contentDetails")]
			public ContentDetails contentDetails { get; set; }
		}

		[DataContract]
		public class PageInfo
		{
			[DataMember(Name = "totalResults")]
			public int totalResults { get; set; }

			[DataMember(Name = "resultsPerPage")]
			public int resultsPerPage { get; set; }
		}

		[DataContract]
		public class PlaylistItemsResponse
		{
			[DataMember(Name = "kind")]
			public string kind { get; set; }

			[DataMember(Name = "etag")]
			public string etag { get; set; }

			/// <summary>
			/// GetVideosFromPlaylist makes one request, so only the first page of up to maxResults
			/// items is read and this token is not followed.
			/// </summary>
			[DataMember(Name = "nextPageToken")]
			public string nextPageToken { get; set; }

			[DataMember(Name = "items")]
			public System.Collections.Generic.IList<Item> items { get; set; }

			[DataMember(Name = "pageInfo")]
			public PageInfo pageInfo { get; set; }
		}

		#endregion Activity Class Definitions
	}
}
