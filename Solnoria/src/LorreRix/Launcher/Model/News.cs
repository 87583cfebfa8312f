/*
 * Data holder for one news item: topic, title, text and related links.
 */
namespace LorreRix.Launcher.Model
{
    public class News
    {
        /// <summary>
        /// All properties start as empty strings rather than null, so readers can use them before
        /// the data is filled in; the setters still accept null.
        /// </summary>
        public News()
        {
            string initString = string.Empty;
            Information = initString;
            EnrollUrl = initString;
            PropagandaUrl = initString;
            DocumentUrl = initString;
            DownloadUrl = initString;
            ImageUrl = initString;
            Title = initString;
            NewsTopic = initString;
        }

        public string NewsTopic {get; set;}

        public string Title { get; set;}

        public string Information { get; set;}

        public string DownloadUrl { get; set;}

        public string DocumentUrl { get; set;}

        public string ImageUrl { get; set;}

        public string PropagandaUrl { get; set;}

        public string EnrollUrl { get; set; }
    }
}
