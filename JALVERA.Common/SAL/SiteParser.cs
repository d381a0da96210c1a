/*
 * Fetches XML data files from a remote folder and turns each into objects with XmlSerializer. It
 * then downloads the images and data files those objects name and leaves everything in public
 * properties. Each Get method appends a filename to the folder URL, attaches a completion handler
 * and starts an asynchronous string download. The handler deserializes, fetches referenced files
 * into MemoryStreams wrapped as numbered DataImage entries, swallows failures and then runs the
 * caller's callback. SupportImages and SupportFiles are shared by GetSupport and GetClassHeader,
 * and each of those replaces both lists.
 */
using JALVERA.Common.BL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace JALVERA.Common.SAL
{
    public class SiteParser
    {
        /// <summary>
        /// One client shared by every instance, created once by the static constructor when the
        /// type is first used.
        /// </summary>
        private static HttpClient _client;

        static SiteParser()
        {
            _client = new HttpClient();
        }

        /// <summary>
        /// Nothing is set up here, so every data and list property stays null until the matching
        /// Get method's handler assigns it.
        /// </summary>
        public SiteParser()
        {
        }
        public AppPodcasts PodcastData { get; set; }

        public List<DataImage> PodcastImages { get; set; }

        public AppOtherApps OtherAppData { get; set; }

        public List<DataImage> OtherAppImages { get; set; }

        public AppSocialMedias SocialMediaData { get; set; }

        public List<DataImage> SocialMediaImages { get; set; }

        public AppContributors ContributorData { get; set; }

        public List<DataImage> ContributorImages { get; set; }

        public AppSupports SupportData { get; set; }

        public List<DataImage> SupportImages { get; set; }

        /// <summary>
        /// Holds downloaded data files rather than images, reusing the DataImage wrapper; filled by
        /// both GetSupport and GetClassHeader.
        /// </summary>
        public List<DataImage> SupportFiles { get; set; }

        public AppSettings SettingData { get; set; }

        public AppClassHeaders ClassHeaderData { get; set; }

        public AppClass ClassData { get; set; }

        public AppPDFLinks PDFLinkData { get; set; }

        #region web

        /// <summary>
        /// Downloads a URL and returns its body as text, blocking the calling thread until the
        /// transfer ends. ResponseHeadersRead lets GetAsync finish once headers arrive, and the
        /// body is then read as a stream to the end. Waiting through Result wraps failures in an
        /// AggregateException, which the catch passes on to the caller. An HTTP error status does
        /// not throw here, so its response body comes back as text.
        /// </summary>
        public static string LaunchURLForSync(string targetUrl)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    using (Task<HttpResponseMessage> getTask = httpClient.GetAsync(targetUrl, HttpCompletionOption.ResponseHeadersRead))
                    {
                        using (Task<Stream> readTask = getTask.Result.Content.ReadAsStreamAsync())
                        {
                            return new StreamReader(readTask.Result).ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The filename is appended to dataUrl with no separator, so dataUrl must end with its own
        /// slash. new Uri throws for a relative or malformed address before the download starts,
        /// and in that case the callback never runs.
        /// </summary>
        public void GetAppPodcastAsync(string podcastFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string newsPath = string.Format("{0}{1}", dataUrl, podcastFilename);
                // Attached before DownloadStringAsync so it is in place whenever the download
                // completes.
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        // Reading e.Result throws when the download failed or was cancelled; the
                        // outer catch then skips all parsing, so PodcastData and PodcastImages
                        // keep whatever they held before.
                        string xml = e.Result;
                        int imageCount = 0;
                        // A null from DeserializePodcast makes the loop below throw after
                        // PodcastImages has been reset, so a parse failure leaves null data and an
                        // empty image list.
                        PodcastData = DeserializePodcast(xml);
                        PodcastImages = new List<DataImage>();
                        foreach (Podcast news in PodcastData.Podcasts)
                        {
                            // Only an empty string is skipped; each image address is the data
                            // folder plus the item's relative ImageUrl.
                            if (news.ImageUrl != string.Empty)
                            {
                                string imageUrl = string.Empty;
                                // Each image has its own try, so one failed download drops only
                                // that image. The count rises only after the bytes arrive, keeping
                                // numbers consecutive: with three images where the second fails,
                                // the stored ones get 1 and 2.
                                try
                                {
                                    imageUrl = string.Format("{0}{1}", dataUrl, news.ImageUrl);
                                    // DownloadData blocks inside the completion handler, so images
                                    // are fetched one after another and the callback waits for all
                                    // of them.
                                    var result = new WebClient().DownloadData(imageUrl);
                                    MemoryStream localStream = new MemoryStream(result);
                                    imageCount++;
                                    DataImage dataImage = new DataImage(imageCount, news.ImageUrl, localStream);
                                    PodcastImages.Add(dataImage);
                                }
                                catch (Exception ex1)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    // Runs after the try/catch, so the callback fires even when parsing or
                    // downloads failed; the properties may then be null or hold fewer images.
                    action.Invoke();
                });
                // Set before the download starts so the XML text is decoded as UTF-8.
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(newsPath));
            }

        }

        /// <summary>
        /// Re-encodes the XML string as UTF-8 bytes and deserializes it into AppPodcasts. Any
        /// failure, including malformed XML or a null string, returns null instead of throwing.
        /// </summary>
        internal static AppPodcasts DeserializePodcast(string xml)
        {
            AppPodcasts viewModelPodcast = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppPodcasts));
                    viewModelPodcast = (AppPodcasts)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModelPodcast;
        }

        /// <summary>
        /// Same flow as GetAppPodcastAsync, filling OtherAppData and OtherAppImages; images are
        /// numbered from 1 in download order.
        /// </summary>
        public void GetOtherApp(string otherAppFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string newsPath = string.Format("{0}{1}", dataUrl, otherAppFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        int imageCount = 0;
                        OtherAppData = DeserializeOtherApp(xml);
                        OtherAppImages = new List<DataImage>();
                        // A null OtherAppData makes this loop throw into the outer catch, leaving
                        // OtherAppImages empty.
                        foreach (OtherApp news in OtherAppData.OtherApps)
                        {
                            if (news.ImageUrl != string.Empty)
                            {
                                string imageUrl = string.Empty;
                                try
                                {
                                    imageUrl = string.Format("{0}{1}", dataUrl, news.ImageUrl);
                                    var result = new WebClient().DownloadData(imageUrl);
                                    MemoryStream localStream = new MemoryStream(result);
                                    imageCount++;
                                    DataImage dataImage = new DataImage(imageCount, news.ImageUrl, localStream);
                                    OtherAppImages.Add(dataImage);
                                }
                                catch (Exception ex1)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(newsPath));
            }

        }

        /// <summary>
        /// Same pattern as DeserializePodcast for AppOtherApps: null on any failure.
        /// </summary>
        internal static AppOtherApps DeserializeOtherApp(string xml)
        {
            AppOtherApps viewModelOtherApp = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppOtherApps));
                    viewModelOtherApp = (AppOtherApps)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModelOtherApp;
        }

        /// <summary>
        /// Same flow as GetAppPodcastAsync, filling SocialMediaData and SocialMediaImages, with the
        /// same per-image error handling and numbering.
        /// </summary>
        public void GetSocialMedia(string socialMediaFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string newsPath = string.Format("{0}{1}", dataUrl, socialMediaFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        int imageCount = 0;
                        SocialMediaData = DeserializeSocialMedia(xml);
                        SocialMediaImages = new List<DataImage>();
                        foreach (SocialMedia news in SocialMediaData.SocialMedias)
                        {
                            if (news.ImageUrl != string.Empty)
                            {
                                string imageUrl = string.Empty;
                                try
                                {
                                    imageUrl = string.Format("{0}{1}", dataUrl, news.ImageUrl);
                                    var result = new WebClient().DownloadData(imageUrl);
                                    MemoryStream localStream = new MemoryStream(result);
                                    imageCount++;
                                    DataImage dataImage = new DataImage(imageCount, news.ImageUrl, localStream);
                                    SocialMediaImages.Add(dataImage);
                                }
                                catch (Exception ex1)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(newsPath));
            }

        }

        /// <summary>
        /// Same pattern for AppSocialMedias: null on any failure.
        /// </summary>
        internal static AppSocialMedias DeserializeSocialMedia(string xml)
        {
            AppSocialMedias viewModelSocialMedia = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppSocialMedias));
                    viewModelSocialMedia = (AppSocialMedias)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModelSocialMedia;
        }

        /// <summary>
        /// Appends each Support item's image to SupportImages, which the caller must create first.
        /// The counter is passed by ref, so numbering continues from the caller's value and the
        /// caller sees the final count. A failed image is skipped without using a number.
        /// </summary>
        private void DownloadImages(List<Support> dataFiles, string dataUrl, ref int miCountImages)
        {
            foreach (Support news in dataFiles)
            {
                if (news.ImageUrl != string.Empty)
                {
                    string imageUrl = string.Empty;
                    try
                    {
                        imageUrl = string.Format("{0}{1}", dataUrl, news.ImageUrl);
                        var result = new WebClient().DownloadData(imageUrl);
                        MemoryStream localStream = new MemoryStream(result);
                        miCountImages++;
                        DataImage dataImage = new DataImage(miCountImages, news.ImageUrl, localStream);
                        SupportImages.Add(dataImage);
                    }
                    catch (Exception ex1)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for data files: FileName is appended to dataUrl and the bytes go into
        /// SupportFiles as DataImage entries numbered from the ref counter. SupportFiles must be
        /// created before the call.
        /// </summary>
        private void DownLoadDataFiles(List<DataFile> dataFiles, string dataUrl, ref int miCountFiles)
        {
            foreach (DataFile dataFile in dataFiles)
            {
                if (dataFile.FileName != string.Empty)
                {
                    string fileUrl = string.Empty;
                    try
                    {
                        fileUrl = string.Format("{0}{1}", dataUrl, dataFile.FileName);
                        var result = new WebClient().DownloadData(fileUrl);
                        MemoryStream localStream = new MemoryStream(result);
                        miCountFiles++;
                        DataImage dataFileC = new DataImage(miCountFiles, dataFile.FileName, localStream);
                        SupportFiles.Add(dataFileC);
                    }
                    catch (Exception ex1)
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Same download flow, but images come from two lists that share one counter and one target
        /// list.
        /// </summary>
        public void GetContributor(string contributorFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string path = string.Format("{0}{1}", dataUrl, contributorFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        int imageCount = 0;
                        ContributorData = DeserializeContributor(xml);
                        ContributorImages = new List<DataImage>();
                        foreach (Contributor contributor in ContributorData.Contributors)
                        {
                            if (contributor.ImageUrl != string.Empty)
                            {
                                string imageUrl = string.Empty;
                                try
                                {
                                    imageUrl = string.Format("{0}{1}", dataUrl, contributor.ImageUrl);
                                    var result = new WebClient().DownloadData(imageUrl);
                                    MemoryStream localStream = new MemoryStream(result);
                                    imageCount++;
                                    DataImage dataImage = new DataImage(imageCount, contributor.ImageUrl, localStream);
                                    ContributorImages.Add(dataImage);
                                }
                                catch (Exception ex1)
                                {
                                }
                            }
                        }
                        // imageCount is not reset, so these numbers follow on from the contributor
                        // images: two contributor images and one extra contributor image are
                        // numbered 1, 2 and 3.
                        foreach (ExtraContributor extraContributor in ContributorData.ExtraContributors)
                        {
                            if (extraContributor.ImageUrl != string.Empty)
                            {
                                string imageUrl = string.Empty;
                                try
                                {
                                    imageUrl = string.Format("{0}{1}", dataUrl, extraContributor.ImageUrl);
                                    var result = new WebClient().DownloadData(imageUrl);
                                    MemoryStream localStream = new MemoryStream(result);
                                    imageCount++;
                                    DataImage dataImage = new DataImage(imageCount, extraContributor.ImageUrl, localStream);
                                    ContributorImages.Add(dataImage);
                                }
                                catch (Exception ex1)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(path));
            }

        }

        /// <summary>
        /// Same pattern for AppContributors: null on any failure.
        /// </summary>
        internal static AppContributors DeserializeContributor(string xml)
        {
            AppContributors viewModelContributor = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppContributors));
                    viewModelContributor = (AppContributors)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModelContributor;
        }

        /// <summary>
        /// Fills SupportData, then downloads its images into SupportImages and its data files into
        /// SupportFiles, each numbered from 1 with its own counter. Both lists are replaced here,
        /// discarding anything GetClassHeader stored in them.
        /// </summary>
        public void GetSupport(string supportFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string path = string.Format("{0}{1}", dataUrl, supportFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        int miCountImages = 0;
                        int miCountFiles = 0;
                        // DeserializeSupport returns an empty AppSupports instead of null on
                        // failure, so the code goes on to the download helpers with that object.
                        SupportData = DeserializeSupport(xml);
                        SupportImages = new List<DataImage>();
                        SupportFiles = new List<DataImage>();
                        // The lists must exist before these calls, which is why they are created
                        // just above; images go first, then data files.
                        DownloadImages(SupportData.Supports, dataUrl, ref miCountImages);
                        DownLoadDataFiles(SupportData.DataFiles, dataUrl, ref miCountFiles);
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(path));
            }

        }

        /// <summary>
        /// Unlike the other Deserialize methods, failure here returns a new empty AppSupports
        /// rather than null.
        /// </summary>
        internal static AppSupports DeserializeSupport(string xml)
        {
            AppSupports viewModelSupport = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppSupports));
                    viewModelSupport = (AppSupports)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
                return new AppSupports();
            }

            return viewModelSupport;
        }

        /// <summary>
        /// Downloads and deserializes the settings file only, with no further downloads.
        /// SettingData becomes null if the XML cannot be parsed and is left unchanged if the
        /// download itself failed.
        /// </summary>
        public void GetSetting(string settingFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string path = string.Format("{0}{1}", dataUrl, settingFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        SettingData = DeserializeSetting(xml);
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(path));
            }

        }

        /// <summary>
        /// Fills ClassHeaderData and downloads its data files into SupportFiles, numbered from 1.
        /// Both shared lists are replaced, so calling this after GetSupport discards the support
        /// images and files.
        /// </summary>
        public void GetClassHeader(string classHeaderFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string path = string.Format("{0}{1}", dataUrl, classHeaderFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        int miCountFiles = 0;
                        ClassHeaderData = DeserializeClassHeader(xml);
                        SupportImages = new List<DataImage>();
                        SupportFiles = new List<DataImage>();
                        DownLoadDataFiles(ClassHeaderData.DataFiles, dataUrl, ref miCountFiles);
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(path));
            }

        }

        /// <summary>
        /// Same pattern for AppClassHeaders: null on any failure.
        /// </summary>
        internal static AppClassHeaders DeserializeClassHeader(string xml)
        {
            AppClassHeaders viewModel = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppClassHeaders));
                    viewModel = (AppClassHeaders)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModel;
        }

        /// <summary>
        /// Downloads and deserializes the class file into ClassData with no further downloads; a
        /// parse failure leaves ClassData null.
        /// </summary>
        public void GetClass(string classFilename, string dataUrl, Action action)
        {
            using (WebClient webClient = new WebClient())
            {
                string path = string.Format("{0}{1}", dataUrl, classFilename);
                webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler((sender, e) =>
                {
                    try
                    {
                        string xml = e.Result;
                        ClassData = DeserializeClass(xml);
                    }
                    catch (Exception ex)
                    {
                    }
                    action.Invoke();
                });
                webClient.Encoding = Encoding.UTF8;
                webClient.DownloadStringAsync(new Uri(path));
            }

        }

        /// <summary>
        /// Same pattern for AppClass: null on any failure.
        /// </summary>
        internal static AppClass DeserializeClass(string xml)
        {
            AppClass viewModel = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppClass));
                    viewModel = (AppClass)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModel;
        }


        /// <summary>
        /// Same pattern for AppSettings: null on any failure, used by GetSetting.
        /// </summary>
        internal static AppSettings DeserializeSetting(string xml)
        {
            AppSettings viewModel = null;
            try
            {
                using (TextReader readerRSS = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
                {
                    XmlSerializer serializerRSS = new XmlSerializer(typeof(AppSettings));
                    viewModel = (AppSettings)serializerRSS.Deserialize(readerRSS);
                }
            }
            catch (Exception ex)
            {
            }

            return viewModel;
        }

        #endregion

    }
}
