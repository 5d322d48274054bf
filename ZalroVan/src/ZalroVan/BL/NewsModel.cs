/*
 * Holds one news item for display and fills it from the user configuration manager. GetLatestNews
 * reads the current news string and compares it with the last one recorded. Only a new string is
 * split into Text and Url, sets ShowNews and is then recorded as latest, so a given message is
 * shown once. Each property raises PropertyChanged for binding.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroVan.Configurations;

namespace ZalroVan.BL
{
    internal class NewsModel : INotifyPropertyChanged
    {
        private bool _showNews;
        private string _text;
        private string _url;

        public event PropertyChangedEventHandler PropertyChanged;

        public NewsModel()
        {
            // Url starts as an empty string, while Text stays null until news arrives.
            Url = string.Empty;
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (string.CompareOrdinal(_text, value) != 0)
                {
                    _text = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Url
        {
            get { return _url; }
            set
            {
                if (string.CompareOrdinal(_url, value) != 0)
                {
                    _url = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool ShowNews
        {
            get { return _showNews; }
            // Unlike Text and Url, this setter has no equality check, so every assignment raises
            // PropertyChanged, even when the value is the same.
            set
            {
                _showNews = value;
                RaisePropertyChanged();
            }
        }

        public void GetLatestNews()
        {
            try
            {
                string news = UserConfigurationManager.Instance.GetNews();
                string latestNews = UserConfigurationManager.Instance.LatestNews;

                // A null news string throws here, and the catch below swallows it, leaving the
                // model unchanged.
                if (news.Length > 0)
                {
                    if (string.IsNullOrEmpty(latestNews) || !string.Equals(news, latestNews, StringComparison.InvariantCulture))
                    {
                        // The string must split into exactly two parts: "A;B" gives Text "A" and
                        // Url "B". "A;B;C", or a string with no ';', is ignored and is not
                        // recorded as latest.
                        string[] newsParts = news.Split(';');
                        if (news != "" && newsParts.Count() == 2)
                        {
                            string text = newsParts[0];
                            string url = newsParts[1];
                            Text = text;
                            Url = url;
                            // Impersonated users still get Text and Url set, but the news stays
                            // hidden, and it is still recorded as latest below.
                            ShowNews = !CurrentConfiguration.Instance.CurrentUser.IsImpersonate;
                            // Recording it makes the next call with the same string skip
                            // everything above.
                            UserConfigurationManager.Instance.LatestNews = news;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
