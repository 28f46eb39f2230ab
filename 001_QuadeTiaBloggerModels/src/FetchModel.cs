/*
 * Describes one URL to crawl and tracks its progress. The constructors stamp a dashless GUID as
 * ID, the add time and status 0, and the URL constructor also derives a .json file name from the
 * URL. Status is an integer that the Is* checks compare against thresholds and that GetStatusText
 * maps to labels. The domain, folder and file-name helpers parse Url with System.Uri and keep only
 * letters and digits, so Url must be an absolute URI before they are called.
 */
using System;
using System.Linq;

namespace QuadeTia.Blogger.Models {
    public class FetchModel : ICrawlModel, IModel {
        /// <summary>
        /// Leaves Url and FileName unset; Init or ToSafeFileName fills in the file name later.
        /// </summary>
        public FetchModel() {
            ID = System.Guid.NewGuid().ToString().Replace("-", "");
            Added = DateTime.Now;
            Done = DateTime.MinValue;
            Status = 0;
        }

        public FetchModel(string url) {
            Url = url;
            Init();
        }


        public string Url { get; set; }
        public DateTime Added { get; set; }
        public DateTime? Downloaded { get; set; }
        public DateTime? Done { get; set; }
        public string FileName { get; set; }
        public string Data { get; set; }
        public string ID { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// Resets every tracking field, including a fresh ID, so calling it on an existing model
        /// discards its earlier identity and progress.
        /// </summary>
        public void Init() {

            Added = DateTime.Now;
            Done = DateTime.MinValue;
            Status = 0;
            ID = System.Guid.NewGuid().ToString().Replace("-", "");
            FileName = GetSafeFileName(Url) + ".json";

        }
        /// <summary>
        /// The new instance first gets its own ID and timestamps from the constructor; the
        /// assignments below overwrite them, so the copy keeps the original ID.
        /// </summary>
        public FetchModel Clone() {
            FetchModel clone = new FetchModel();
            clone.Status = Status;
            clone.Url = Url;
            clone.Data = Data;
            clone.Added = Added;
            clone.Done = Done;
            clone.Downloaded = Downloaded;
            clone.ID = ID;
            clone.FileName = FileName;
            return clone;
        }

        public string ToSafeFileName(string url) {
            FileName = GetSafeFileName(url) + ".json";
            return FileName;
        }

        public void Clean() {

        }

        /// <summary>
        /// The three checks are cumulative thresholds: a status of 5 counts as started, downloaded
        /// and complete, while 1 counts only as started.
        /// </summary>
        public bool IsStarted() {
            return Status >= 1;
        }
        public bool IsComplete() {
            return Status >= 5;
        }
        public bool IsDownloaded() {
            return Status >= 2;
        }

        public string GetDomain() {
            var uri = new Uri(Url);

            var text = uri.GetLeftPart(UriPartial.Authority);

            return text.ToLower();
        }
        public string GetServerDns() {
            var u = GetDomain();
            if (u.StartsWith("https://")) {
                u = u.Replace("https://", "");
            }
            else if (u.StartsWith("http:")) {
                u = u.Replace("http://", "");
            }

            return GetSafeFileName(u);
        }
        public string GetRelative() {
            string result = FileName.Replace(GetDomain(), "/");

            return result;
        }
        /// <summary>
        /// Stripping non-alphanumerics from the domain keeps the scheme letters and the port, so
        /// the example above yields httpsblogexamplecom8080.
        /// </summary>
        public string GetFolder() {
            char[] arr = GetDomain().ToCharArray()
                 .Where(x => char.IsLetterOrDigit(x))
                                 .ToArray();
            var folder = new string(arr);


            return folder;
        }
        public string GetSubFolder() {
            char[] arr = GetRelative().ToCharArray().Where(x => char.IsLetterOrDigit(x))
                                 .ToArray();
            var folder = new string(arr);


            return folder;
        }
        public string GetPath() {
            var uri = new Uri(Url);

            var result = uri.GetLeftPart(UriPartial.Path);

            return result.ToLower();
        }
        /// <summary>
        /// Only the exact values 0, 3, 10, 12 and 40 get a named label; any other status, including
        /// 1, 2 and 5 used by the checks above, reads as Message.
        /// </summary>
        public string GetStatusText() {
            string result = "Added";
            switch (Status) {
                case 0:
                    result = "Started";
                    break;
                case 3:
                    result = "Queued";
                    break;
                case 10:
                    result = "Downloaded";
                    break;
                case 12:
                    result = "Parsed";
                    break;
                case 40:
                    result = "Done";
                    break;
                default:
                    result = "Message";
                    break;
            }

            return result;
        }
        /// <summary>
        /// Builds a throwaway model from the lowercased URL, which also computes a file name and
        /// ID, only to reuse the instance domain logic.
        /// </summary>
        public static string GetFolderName(string url) {
            var mod = new FetchModel(url.ToLower());

            char[] arr = mod.GetDomain().ToCharArray()
                 .Where(x => char.IsLetterOrDigit(x))
                                 .ToArray();
            var folder = new string(arr);


            return folder;
        }

        public static string GetSubFolderName(string url) {
            var mod = new FetchModel(url.ToLower());

            char[] arr = mod.GetRelative().ToCharArray()
                                 .Where(x => char.IsLetterOrDigit(x))
                                 .ToArray();
            var folder = new string(arr);


            return folder;
        }
        public static string GetSafeFileName(string url) {
            string u = System.Net.WebUtility.UrlDecode(url);

            char[] arr = u.ToCharArray()
                .Where(x => char.IsLetterOrDigit(x))
                .ToArray();
            var filename = new string(arr);


            return filename;
        }
        public bool IsDelayed() {
            if (string.IsNullOrEmpty(Url)) return true;


            return false;
        }


    }
}
