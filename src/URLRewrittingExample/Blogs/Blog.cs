/*
 * Carries one blog post between the data layer and the pages. Each constructor fills only the
 * fields its caller has, and the rest keep their defaults of 0 or an empty string.
 */
namespace URLRewrittingExample.Blogs
{
    public class Blog
    {
        private int mId = 0;
        private string mTitle = string.Empty;
        private string mContent = string.Empty;
        private int mVisit = 0;

        /// <summary>
        /// Used for a new post before insert, so Id and Visit stay 0.
        /// </summary>
        public Blog(string title, string content)
        {
            mTitle = title;
            mContent = content;            
        }
        /// <summary>
        /// Used for list rows, where Content is not loaded and stays empty.
        /// </summary>
        public Blog(int id, string title, int visit)
        {
            mId = id;
            mTitle = title;
            mVisit = visit;
        }
        public Blog(int id, string title, int visit, string content)
        {
            mId = id;
            mTitle = title;
            mVisit = visit;
            mContent = content;
        }
        public int Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public string Title
        {
            get { return mTitle; }
        }

        public string Content
        {
            get { return mContent; }
        }

        public int Visit
        {
            get { return mVisit; }
            set { mVisit = value; }
        }
    }
}
