/*
 * Holds one article entry (description, title, link, optional image URL and height) for binding.
 * Each setter raises a change notification only when the new value differs from the stored one.
 * The constructor assigns the first three through their setters, so non-null arguments raise
 * notifications during construction. ImageUrl and ImageHeight are not set by the constructor and
 * start as null and 0. Because double comparison treats NaN as unequal to itself, assigning NaN to
 * ImageHeight raises a notification every time, even when the value was already NaN.
 */
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Models
{
    public class TopicArticle : ViewModelBase
    {
        public TopicArticle(string description, string title, string url)
        {
            this.Description = description;
            this.Title = title;
            this.Url = url;
        }

        private string _description;
        public string Description
        {
            get { return this._description; }
            set
            {
                if (this._description != value)
                {
                    this._description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        private string _title;
        public string Title
        {
            get { return this._title; }
            set
            {
                if (this._title != value)
                {
                    this._title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        private string _url;
        public string Url
        {
            get { return this._url; }
            set
            {
                if (this._url != value)
                {
                    this._url = value;
                    OnPropertyChanged("Url");
                }
            }
        }

        private string _imageUrl;
        public string ImageUrl
        {
            get { return this._imageUrl; }
            set
            {
                if (this._imageUrl != value)
                {
                    this._imageUrl = value;
                    OnPropertyChanged("ImageUrl");
                }
            }
        }

        private double _imageHeight;
        public double ImageHeight
        {
            get { return this._imageHeight; }
            set
            {
                if (this._imageHeight != value)
                {
                    this._imageHeight = value;
                    OnPropertyChanged("ImageHeight");
                }
            }
        }
    }
}
