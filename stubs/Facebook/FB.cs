// Stand-in for the Facebook SDK. Sign-in is not rebuilt and nobody is signed in here, so a share is
// answered at once as cancelled.
namespace Facebook.Unity {

    public delegate void FacebookDelegate<T> (T _result);

    public interface IShareResult {
        bool Cancelled { get; }
    }

    public static class FB {
        private class NotShared : IShareResult {
            public bool Cancelled {
                get { return true; }
            }
        }

        public static void ShareLink (string _contentTitle, string _contentDescription, string _contentURL, FacebookDelegate<IShareResult> _callback) {
            _callback(new NotShared());
        }
    }
}
