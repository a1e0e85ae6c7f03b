/*
 * Exports mail, appointments, contacts, distribution lists and files to a Google account through
 * the Gmail, Calendar, GData Contacts and Drive APIs. validateUser has to run first: a
 * BackgroundWorker builds either a service-account credential that impersonates a
 * directory-checked user (when an admin id is given) or a cached interactive user credential, and
 * the caller blocks on resetEvent until the worker ends. The shared m_credential and isDomain then
 * decide how each service client is built, lazily, on first use. addItem dispatches by item class
 * and reports each outcome through m_objWriter, and most failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Google.Apis.Gmail.v1.Data;
using TORTEZA.SysMessagingItems;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Requests;
using System.Threading;
using Google.Apis.Services;
using Google.Apis.Gmail.v1;
using Google.Apis.Util.Store;
using System.ComponentModel;
using Google.GData.Contacts;
using Google.GData.Client;
using Google.Contacts;
using Google.GData.Extensions;
using TORTEZA.MessagingHelper;
using System.Text.RegularExpressions;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Drive.v3;
using User = Google.Apis.Admin.Directory.directory_v1.Data.User;
using File = Google.Apis.Drive.v3.Data.File;
using V2File = Google.Apis.Drive.v2.Data.File;
using UsersResource = Google.Apis.Gmail.v1.UsersResource;
using Email = Chilkat.Email;
using TORTEZA.Writer;
using System.Collections;
using PublicDomain;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Google.Apis.Auth.OAuth2.Flows;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using Logger;
using Google.Apis.Http;
using Google.Apis.Upload;
using System.Windows;
using TORTEZA.Writer.SysWriterCommon;

namespace RenviRa
{
    /// <summary>
    /// One instance carries a whole export session: the credential, the service clients built from
    /// it and the calendar chosen for appointments. Only label creation and appointment saving are
    /// serialized, through lockobj and lockobj2. The two static calendar fields are shared by every
    /// instance in the process.
    /// </summary>
    public class GmailEngine
    {
        /// <summary>
        /// Id of the Google calendar that SaveAppointment is currently filling. Because it is
        /// static, all instances share it. validateUser resets it to null so a new session starts
        /// with a new calendar. It also stays null when calendar creation fails, which makes the
        /// next appointment try again.
        /// </summary>
        public static String obj_addedCal = null;
        /// <summary>
        /// Source folder path that obj_addedCal was created for. When an appointment arrives from a
        /// different FolderPath, SaveAppointment creates another calendar and moves both static
        /// fields to it.
        /// </summary>
        public static String Folder_Path = null;
        #region private variables

        /// <summary>
        /// Admin Directory client, used only during validation to confirm that the impersonated
        /// user exists in the domain.
        /// </summary>
        DirectoryService m_DirService = null;
        /// <summary>
        /// Gmail client. validateUser reports success only when this is non-null, and mail upload
        /// rebuilds it through createService when it is missing.
        /// </summary>
        GmailService m_MailService = null;
        CalendarService m_CalService = null;
        /// <summary>
        /// Holds a ServiceAccountCredential when isDomain is true and a UserCredential otherwise.
        /// Every consumer picks its cast by checking isDomain, so the two fields must always change
        /// together or the casts throw InvalidCastException.
        /// </summary>
        object m_credential;        
        DriveService m_DriveSer;
        /// <summary>
        /// Scopes requested for the interactive user flow; they are assigned inside the
        /// AuthorizeAsync argument list in backgroundWorker_DoWork.
        /// </summary>
        private string[] m_Scopes;
        internal Guid m_writerGUID;
        /// <summary>
        /// Writer that receives the success and failure events raised by the two-argument addItem.
        /// It must be assigned before that method runs, because its finally block calls it on every
        /// online path.
        /// </summary>
        internal SysGappsWriter m_objWriter;
        /// <summary>
        /// PKCS#12 key file of the service account, expected next to the executing assembly. Both
        /// the validation worker and createCredentials load it from this path.
        /// </summary>
        private String SERVICE_ACCOUNT_PKCS12_FILE_PATH = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Prinovex_Google_Writer.p12";
        /// <summary>
        /// OAuth parameters handed to the GData contacts library. They are rebuilt from the current
        /// token before each contacts or group request.
        /// </summary>
        private OAuth2Parameters parameters;
        BackgroundWorker m_backgroundWorker = null;
        BackgroundWorker m_DriveBackgroundWorker = new BackgroundWorker();
        GmailService gmailSerObj = null;
        /// <summary>
        /// Shared, process-wide error log. Every method writes the exception message and then the
        /// stack trace under its own method name.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        
        #endregion

        #region Delegates
        public delegate void NetworkConnectionFail();
        public event NetworkConnectionFail e_InternateConnectionFail;
        /// <summary>
        /// Starts unsignaled. validateUser resets it, starts the worker and waits on it.
        /// backgroundWorker_DoWork sets it as its last step even after an error, so the wait always
        /// ends.
        /// </summary>
        ManualResetEvent resetEvent = new ManualResetEvent(false);
        private Google.Apis.Drive.v2.DriveService m_V2DriveService = null;
        /// <summary>
        /// True when the service-account path was taken. It selects which credential cast and which
        /// contacts feed the other methods use.
        /// </summary>
        bool isDomain = false;
        /// <summary>
        /// Address the service account impersonates; createCredentials reuses it to build a
        /// contacts-only credential.
        /// </summary>
        string m_domainUser = null;
        X509Certificate2 certificate = null;
        /// <summary>
        /// urlmon MIME sniffing. The detected type comes back in ppwzMimeOut as the address of a
        /// COM-allocated Unicode string, which the caller converts and then frees with
        /// FreeCoTaskMem.
        /// </summary>
        [DllImport("urlmon.dll", CharSet = CharSet.Auto)]
        private static extern uint FindMimeFromData(uint pBC, [MarshalAs(UnmanagedType.LPStr)] string pwzUrl, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I1, SizeParamIndex = 3)] byte[] pBuffer, uint cbSize, [MarshalAs(UnmanagedType.LPStr)] string pwzMimeProposed, uint dwMimeFlags, out uint ppwzMimeOut, uint dwReserverd);
        #endregion
        HttpWebRequest f_HttpRequest = null;
        bool IsDemoVersion = false;
        /// <summary>
        /// Calendar resource used by SaveAppointment. Its TimeZone is carried into each newly
        /// created calendar, and the object is replaced by a fresh Get when the current calendar is
        /// reused.
        /// </summary>
        Google.Apis.Calendar.v3.Data.Calendar obj_calendar = new Google.Apis.Calendar.v3.Data.Calendar();
        /// <summary>
        /// Held by AddEMLToGapps around listing, matching and creating labels. This keeps two
        /// uploads into a new folder on this instance from both creating the same label.
        /// </summary>
        object lockobj = new object();
        /// <summary>
        /// Held for the whole of SaveAppointment, so that choosing or creating the target calendar
        /// and inserting the event happen as one step per instance.
        /// </summary>
        object lockobj2 = new object();

        #region Constructor
        /// <summary>
        /// All services start null. Nothing talks to Google until validateUser builds the
        /// credential and the first item triggers creation of the matching service.
        /// </summary>
        public GmailEngine()
        {
            m_DirService = null;
            m_MailService = null;
            m_CalService = null;
            m_backgroundWorker = null;
        }

        /// <summary>
        /// Leaves the instance in the same empty state as the parameterless constructor; the path
        /// argument is not kept.
        /// </summary>
        internal GmailEngine(string p_tempPath)
        {
            m_DirService = null;
            m_MailService = null;
            m_CalService = null;
            m_backgroundWorker = null;
        }

        #endregion



        #region validates UserName

        /// <summary>
        /// Only asks the OS whether any network interface is up, so a true result does not prove
        /// that Google is reachable. An exception while asking is logged and counted as no
        /// connection.
        /// </summary>
        public bool isInternetConnectionAvailable()
        {
            bool isAvailable = false;
            try
            {
                isAvailable = NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "isInternetConnectionAvailable", exp.Message);
                m_objLogFile.LogError("GmailEngine", "isInternetConnectionAvailable", exp.StackTrace);
            }
            return isAvailable;
        }

        /// <summary>
        /// Returns false when offline, and returns true without authorizing anything when both
        /// AdminId and UserId are null. Otherwise it runs the credential setup on a worker, blocks
        /// until the worker signals, and returns whether a Gmail client now exists.
        /// </summary>
        public bool validateUser(CreateMailboxWriterParams p_objCreateParam)
        {
            if (isInternetConnectionAvailable())
            {
                if (p_objCreateParam.AdminId != null || p_objCreateParam.UserId != null)
                {
                    try
                    {
                        // Clears the shared calendar id so that the first appointment exported in
                        // this session goes into a newly created calendar.
                        obj_addedCal = null;
                        // A worker still running from an earlier call is asked to stop and is then
                        // dropped. Any exception from the cancel request is only logged, and a
                        // fresh worker is created either way.
                        if (m_backgroundWorker != null)
                        {
                            if (m_backgroundWorker.IsBusy)
                            {
                                try
                                {
                                    m_backgroundWorker.CancelAsync();
                                }
                                catch (Exception exp)
                                {
                                    m_objLogFile.LogError("GmailEngine", "validateUser", exp.Message);
                                    m_objLogFile.LogError("GmailEngine", "validateUser", exp.StackTrace);
                                }
                                finally
                                {
                                    m_backgroundWorker = null;
                                }
                            }
                        }
                        m_backgroundWorker = new BackgroundWorker();
                        // Removing before adding keeps exactly one subscription of each handler,
                        // even though the worker is brand new.
                        m_backgroundWorker.DoWork -= new DoWorkEventHandler(backgroundWorker_DoWork);
                        m_backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                        m_backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                        m_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                        // Reset first so that WaitOne below blocks until backgroundWorker_DoWork
                        // calls Set. The calling thread waits through the whole authorization,
                        // which can include a browser consent step on first use.
                        // RunWorkerCompleted may fire only after this method has returned.
                        resetEvent.Reset();
                        m_backgroundWorker.RunWorkerAsync(p_objCreateParam);
                        resetEvent.WaitOne();
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "validateUser", exp.Message);
                        m_objLogFile.LogError("GmailEngine", "validateUser", exp.StackTrace);
                        return false;
                    }
                    // Success means only that a Gmail client was built. Credential errors inside
                    // the worker are logged there, and they show up here as false when no client
                    // was created.
                    return m_MailService != null;
                }
                else
                    return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// validates domain user account
        /// </summary>
        /// <param name="p_objCreateParam"></param>
        /// <returns></returns>
        private bool validateDomainUser(CreateMailboxWriterParams p_objCreateParam)
        {
            // Result is true only when the directory holds the user, the primary address equals
            // UserId exactly, and UserId has valid address syntax. Any API error, including an
            // unknown user, is logged and gives false.
            bool isValidUser = false;
            try
            {
                User result = null;
                // When CreateDirectoryService failed, the service is null and the user is treated
                // as invalid without sending any request.
                if (m_DirService != null)
                {
                    result = m_DirService.Users.Get(p_objCreateParam.UserId).Execute();
                    // Equals is case-sensitive, so an alias or a differently cased spelling of the
                    // primary address fails validation.
                    if (result != null && result.PrimaryEmail.Equals(p_objCreateParam.UserId))
                    {
                        bool isMatch = Regex.IsMatch(p_objCreateParam.UserId, "\\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\\Z", RegexOptions.IgnoreCase);
                        if (isMatch)
                        {
                            isValidUser = true;
                        }
                        else
                        {
                            isValidUser = false;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "validateDomainUser", exp.Message);
                m_objLogFile.LogError("GmailEngine", "validateDomainUser", exp.StackTrace);
                isValidUser = false;
            }
            return isValidUser;
        }

        /// <summary>
        /// Creates Directory Service
        /// </summary>
        /// <returns></returns>
        private DirectoryService CreateDirectoryService(CreateMailboxWriterParams p_objCreateParam)
        {
            // Authorizes the admin through the interactive OAuth flow with the directory-user
            // scope. Any failure returns null, which validateDomainUser then treats as an invalid
            // user.
            UserCredential credential = null;
            DirectoryService service = null;
            try
            {
                string[] scopes = new string[] {
                    Google.Apis.Admin.Directory.directory_v1.DirectoryService.Scope.AdminDirectoryUser,
                    "https://www.googleapis.com/auth/plus.login"
            };
                ClientSecrets sec = new ClientSecrets();
                sec.ClientId = "YOUR_CLIENT_ID";
                sec.ClientSecret = "YOUR_CLIENT_SECRET";
                String tokenFolderPath = p_objCreateParam.tokenPath + "\\" + p_objCreateParam.AdminId.Substring(0, p_objCreateParam.AdminId.LastIndexOf('@'));
                // The true argument makes FileDataStore use the folder as a full path, not as a
                // location under the user's application data folder.
                FileDataStore fileDataStore = new FileDataStore(tokenFolderPath, true);
                // Blocks on .Result. The first run for an account opens the browser consent flow;
                // later runs reuse the token stored in the folder above.
                credential = GoogleWebAuthorizationBroker.AuthorizeAsync(sec, scopes, p_objCreateParam.AdminId, CancellationToken.None, fileDataStore).Result;
                service = new DirectoryService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = "",
                });
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "CreateDirectoryService", exp.Message);
                m_objLogFile.LogError("GmailEngine", "CreateDirectoryService", exp.StackTrace);
            }
            return service;
        }

        /// <summary>
        /// Only logs when the worker ended without a credential. It does not touch services or the
        /// reset event.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (m_credential == null)
                    m_objLogFile.LogError("GmailEngine", "backgroundWorker_RunWorkerCompleted", "=============WRITER OBJECT IS NULL============");
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "backgroundWorker_RunWorkerCompleted", exp.Message);
                m_objLogFile.LogError("GmailEngine", "backgroundWorker_RunWorkerCompleted", exp.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds the credential either for domain impersonation
        /// (AdminId set) or for an interactive user, then builds the Gmail client. It always
        /// signals resetEvent at the end so that validateUser can return.
        /// </summary>
        private void backgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                CreateMailboxWriterParams objCreateParam = (CreateMailboxWriterParams)e.Argument;
                // A non-empty AdminId selects the service-account path; a null or empty AdminId
                // falls to the interactive user flow.
                if (objCreateParam.AdminId != null && objCreateParam.AdminId != "")
                {
                    // The directory check runs before any impersonation. An invalid user throws
                    // here, the catch logs it, and isDomain and m_credential keep their earlier
                    // values.
                    m_DirService = CreateDirectoryService(objCreateParam);
                    bool isValidUser = validateDomainUser(objCreateParam);
                    if (!isValidUser)
                        throw new Exception("Not a valid user of the domain: " + objCreateParam.UserId);
                    isDomain = true;
                    m_domainUser = objCreateParam.UserId;
                    // Loads the service-account key file. The Exportable flag lets the library
                    // read the private key to sign token requests.
                    certificate = new X509Certificate2(SERVICE_ACCOUNT_PKCS12_FILE_PATH, "notasecret", X509KeyStorageFlags.Exportable);
                    String CREDENTIALS_PATH1 = objCreateParam.tokenPath + "\\" + objCreateParam.UserId.Substring(0, objCreateParam.UserId.LastIndexOf('@'));

                    // Impersonates UserId with delegated access to mail, calendar, the contacts
                    // feed and Drive, signed with the key loaded above. No token is requested
                    // until the isDomain block below.
                    m_credential = new ServiceAccountCredential(new ServiceAccountCredential.Initializer("YOUR_SERVICE_ACCOUNT_EMAIL")
                    {
                        User = objCreateParam.UserId,
                        Scopes = new[] {
                        "https://mail.google.com/",
                        "https://www.googleapis.com/auth/calendar",
                        "https://www.google.com/m8/feeds",
                        "https://www.googleapis.com/auth/drive"
                    },
                    }.FromCertificate(certificate));
                }                
                else
                {
                    isDomain = false;
                    // Per-user token folder, built like the admin one: tokenPath plus the part of
                    // UserId before the last '@'. An id without '@' throws and is logged.
                    String CREDENTIALS_PATH = objCreateParam.tokenPath + "\\" + objCreateParam.UserId.Substring(0, objCreateParam.UserId.LastIndexOf('@'));
                    // Interactive authorization for Drive, full mail, the contacts feed and
                    // Calendar. It blocks until a token is stored in, or loaded from, the folder.
                    m_credential = GoogleWebAuthorizationBroker.AuthorizeAsync(new ClientSecrets
                    {

                        ClientId = "YOUR_CLIENT_ID",
                        ClientSecret = "YOUR_CLIENT_SECRET",
                    },
                    m_Scopes = new[] { 
                    Google.Apis.Drive.v3.DriveService.Scope.Drive, 
                    "https://mail.google.com/", 
                    "https://www.google.com/m8/feeds",
                    CalendarService.Scope.Calendar
                    },
                    objCreateParam.UserId,
                    CancellationToken.None,
                    new FileDataStore(CREDENTIALS_PATH, true)).Result;

                    if (m_credential != null)
                    {
                        // Forces a token refresh right after authorization. The result is ignored,
                        // and a failure throws and is logged by the outer catch.
                        if (((UserCredential)m_credential).RefreshTokenAsync(CancellationToken.None).Result) 
                        {

                        }
                    }
                }
                // For a service account, the Gmail client is built only after an access token was
                // fetched. If the token call returns false, m_MailService keeps its previous
                // value.
                if (isDomain)
                {
                    if (((ServiceAccountCredential)m_credential).RequestAccessTokenAsync(CancellationToken.None).Result)
                    {
                        // create service.
                        m_MailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                        {
                            ApplicationName = "PrinoVex Google Writer",
                            HttpClientInitializer = (ServiceAccountCredential)m_credential
                        });
                    }
                }
                else
                {
                    m_MailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = (UserCredential)m_credential,
                        ApplicationName = "PrinoVex Google Writer",
                    });
                }
                // Raises the HTTP timeout to 60 minutes so that long message inserts are not cut
                // off by the default timeout. If no Gmail client exists at this point, the
                // NullReferenceException is logged like any other failure.
                m_MailService.HttpClient.Timeout = TimeSpan.FromMinutes(60);
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "backgroundWorker_DoWork", exp.Message);
                m_objLogFile.LogError("GmailEngine", "backgroundWorker_DoWork", exp.StackTrace);
            }
            // Placed outside the try block so that the waiting validateUser thread wakes even
            // after an exception.
            resetEvent.Set();
        }

        /// <summary>
        /// Replaces m_credential with a service-account credential for m_domainUser that carries
        /// only the contacts feed scope, and fetches a token at once. Any failure is swallowed.
        /// m_credential stays null when the key file cannot be loaded.
        /// </summary>
        private void createCredentials()
        {
            try
            {
                m_credential = null;
                certificate = new X509Certificate2(SERVICE_ACCOUNT_PKCS12_FILE_PATH, "notasecret", X509KeyStorageFlags.Exportable);
                m_credential = new ServiceAccountCredential(new ServiceAccountCredential.Initializer("YOUR_SERVICE_ACCOUNT_EMAIL")
                {
                    Scopes = new[] { "https://www.google.com/m8/feeds/" },
                    User = m_domainUser
                }.FromCertificate(certificate));
                bool value = ((ServiceAccountCredential)m_credential).RequestAccessTokenAsync(CancellationToken.None).Result;
            }
            catch (Exception exp)
            {
                
            }
        }

        /// <summary>
        /// Builds the Calendar or Gmail client for the item's class from the current credential.
        /// Other item classes build nothing and return false.
        /// </summary>
        private bool createService(CreateParams p_objParams)
        {
            bool isSuccess = false;
            try
            {
                switch (p_objParams.objGenericMsgItem.m_objIPMClassType)
                {
                    case IPMClassType.IPM_CLASS_APPOINTMENT:
                        // The calendar client is built without an explicit token request; the
                        // credential fetches one on the first API call.
                        if (isDomain)
                        {
                            m_CalService = new CalendarService(new Google.Apis.Services.BaseClientService.Initializer()
                            {
                                HttpClientInitializer = (ServiceAccountCredential)m_credential,
                                ApplicationName = "PrinoVex Google Writer",
                            });
                            isSuccess = true;
                        }
                        else
                        {
                            m_CalService = new CalendarService(new Google.Apis.Services.BaseClientService.Initializer()
                            {
                                HttpClientInitializer = (UserCredential)m_credential,
                                ApplicationName = "PrinoVex Google Writer",
                            });
                            isSuccess = true;
                        }
                        break;
                    case IPMClassType.IPM_CLASS_MAIL:
                        if (isDomain)
                        {
                            // For a service account, the Gmail client is built only if a fresh
                            // token can be fetched; otherwise isSuccess stays false.
                            if (((ServiceAccountCredential)m_credential).RequestAccessTokenAsync(CancellationToken.None).Result)
                            {
                                // create service.
                                m_MailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                                {
                                    ApplicationName = "PrinoVex Google Writer",
                                    HttpClientInitializer = (ServiceAccountCredential)m_credential
                                });
                                isSuccess = true;
                            }
                        }
                        else
                        {
                            m_MailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                            {
                                HttpClientInitializer = (UserCredential)m_credential,
                                ApplicationName = "PrinoVex Google Writer",
                            });
                            isSuccess = true;
                        }
                        // Runs for both branches. When the token request above failed,
                        // m_MailService may still be null, and the NullReferenceException lands in
                        // the catch as false.
                        m_MailService.HttpClient.Timeout = TimeSpan.FromMinutes(60);
                        break;
                }
            }
            catch (Exception exp)
            {
                isSuccess = false;
                m_objLogFile.LogError("GmailEngine", "createService", exp.Message);
                m_objLogFile.LogError("GmailEngine", "createService", exp.StackTrace);
            }
            return isSuccess;
        }

        /// <summary>
        /// Builds the Drive v3 client from the current credential and immediately calls About.Get,
        /// so a credential problem is logged here. The client stays assigned even when that call
        /// fails.
        /// </summary>
        private void createDriveService()
        {
            try
            {
                if (isDomain)
                {
                    m_DriveSer = new DriveService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = (ServiceAccountCredential)m_credential,
                        ApplicationName = "PrinoVex Google Writer",
                    });
                }
                else
                {
                    m_DriveSer = new DriveService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = (UserCredential)m_credential,
                        ApplicationName = "PrinoVex Google Writer",
                    });
                }
                var about = m_DriveSer.About.Get().Execute();
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "createDriveService", exp.Message);
                m_objLogFile.LogError("GmailEngine", "createDriveService", exp.StackTrace);
            }
        }

        /// <summary>
        /// Drive v2 client, used by CreateAttachmentToDrive to read the v2 Title and AlternateLink
        /// fields for calendar attachments.
        /// </summary>
        private void createV2DriveService()
        {
            try
            {
                if (isDomain)
                {
                    m_V2DriveService = new Google.Apis.Drive.v2.DriveService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = (ServiceAccountCredential)m_credential,
                        ApplicationName = "PrinoVex Google Writer",
                    });
                }
                else
                {
                    m_V2DriveService = new Google.Apis.Drive.v2.DriveService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = (UserCredential)m_credential,
                        ApplicationName = "PrinoVex Google Writer",
                    });
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "createV2DriveService", exp.Message);
                m_objLogFile.LogError("GmailEngine", "createV2DriveService", exp.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// adds email item
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <param name="p_objParams"></param>
        /// <param name="f_itemInfo"></param>
        /// <returns></returns>
        public bool addItem(Folder p_objFolder, CreateParams p_objParams,ref ItemInfo f_itemInfo)
        {
            // Return value stays false unless Add reports creation. The EML at f_itemInfo.EmlPath
            // is uploaded only after that report.
            bool isSuccess = false;
            if (isInternetConnectionAvailable())
            {
                try
                {
                    string storePath = string.Empty;
                    string FolderPath = string.Empty;
                    string folderPath = p_objFolder.m_folderPath;

                    MailManipulator objMailManipulator = new MailManipulator();
                    // Casting to Mail means any other item class throws InvalidCastException,
                    // which is logged and returns false.
                    Mail mailObj = (Mail)p_objParams.objGenericMsgItem;

                    // The EML path comes from the item info and the label name from the mail's
                    // Parent, not from p_objFolder.
                    string filePath = f_itemInfo.EmlPath;
                    string parentFolder = mailObj.Parent;
                    Add(ref isSuccess, ref  folderPath, p_objParams.objGenericMsgItem, ref f_itemInfo);                        
                    if (isSuccess)
                    {
                        AddEMLToGapps(filePath, parentFolder);
                    }
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "addItem", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "addItem", exp.StackTrace);
                    
                }
            }
            else
            {
                // Each offline call adds another no-op handler to e_InternateConnectionFail and
                // returns false without raising anything.
                e_InternateConnectionFail += new NetworkConnectionFail(GmailEngine_e_InternateConnectionFail);                
            }
            return isSuccess;
        }

        private void GmailEngine_e_InternateConnectionFail()
        {
        }

        /// <summary>
        /// Creates the Gmail label for a mail folder (FOLDER_TYPE_IPF_NOTE) unless the label
        /// already exists. Returns true only when a new label id came back, so an existing folder
        /// also gives false.
        /// </summary>
        public bool AddFolder(Folder p_objFolder)
        {
            bool FolderAdded = false;

            try
            {

                if (p_objFolder.m_FolderType == FolderType.FOLDER_TYPE_IPF_NOTE)
                {
                    if (m_MailService != null)
                    {

                        UsersResource f_UserResource = m_MailService.Users;

                        UsersResource.LabelsResource f_Labels = f_UserResource.Labels;

                        UsersResource.LabelsResource.ListRequest ReqForLabelList = f_Labels.List("me");

                        // All labels are fetched once and then matched by name in getLabelId.
                        IList<Label> Labels = ReqForLabelList.Execute().Labels;

                        // Runs of spaces collapse to one, so 'Old  Mail' is looked up and created
                        // as 'Old Mail'. The folder object's own path is changed in place.
                        while (p_objFolder.m_folderPath.Contains("  "))
                        {
                            p_objFolder.m_folderPath = p_objFolder.m_folderPath.Replace("  ", " ");
                        }

                        string EML_ParentIDForMail = getLabelId(Labels, p_objFolder.m_folderPath);


                        // A trailing backslash is removed only after the lookup, before the
                        // reserved-name checks and label creation.
                        if (p_objFolder.m_folderPath.EndsWith("\\"))
                        {
                            p_objFolder.m_folderPath = p_objFolder.m_folderPath.TrimEnd(new char[] { '\\' });
                        }
                        if (EML_ParentIDForMail == null && !p_objFolder.m_folderPath.EndsWith("Calendar")
                                && !p_objFolder.m_folderPath.EndsWith("Journal")
                                && !p_objFolder.m_folderPath.EndsWith("ToDo")
                                && !p_objFolder.m_folderPath.EndsWith("Contact")
                                && !p_objFolder.m_folderPath.EndsWith("Groups")
                            )
                        {
                            // createLabel builds every missing level of the path and returns the
                            // id of the deepest one, or null when that level could not be created.
                            EML_ParentIDForMail = createLabel(EML_ParentIDForMail, p_objFolder.m_folderPath, m_MailService);
                            if (EML_ParentIDForMail != null)
                            {
                                FolderAdded = true;
                            }
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "AddFolder", exp.Message);
                m_objLogFile.LogError("GmailEngine", "AddFolder", exp.StackTrace);
            }
            return FolderAdded;

        }

        /// <summary>
        /// Adds email item
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <param name="p_objParams"></param>
        /// <returns></returns>
        public bool addItem(Folder p_objFolder, CreateParams p_objParams)
        {
            // Exports one item of any supported class and reports the outcome to m_objWriter
            // exactly once. When offline, it returns false without reporting.
            bool isSuccess = false;
            if (isInternetConnectionAvailable())
            {
                String IPM_Folder = null;
                string folderPath = string.Empty;
                string FolderPath = string.Empty;
                // A null folder leaves IPM_Folder null; only the appointment, contact and list
                // branches pass it on.
                if (p_objFolder != null)
                    IPM_Folder = p_objFolder.m_folderPath.ToString();
                else
                    IPM_Folder = null;

                // Collects subject, type and file path for the success or failure event raised in
                // the finally block.
                ItemInfo info = new ItemInfo();

                try
                {
                    switch (p_objParams.objGenericMsgItem.m_objIPMClassType)
                    {
                        case IPMClassType.IPM_CLASS_APPOINTMENT:

                            AppointmentItem appointmentItem = (AppointmentItem)p_objParams.objGenericMsgItem;



                            // When a meeting request was sent for the appointment, a mail copy of
                            // it is uploaded to Gmail first, and then the event is saved.
                            if (appointmentItem.MeetingRequestWasSent)
                            {
                                AddMailInFolder(appointmentItem);
                            }
                            // The calendar client is created lazily here; SaveAppointment performs
                            // the same check again.
                            if (m_CalService == null)
                            {
                                createService(p_objParams);
                            }
                            isSuccess = SaveAppointment(appointmentItem, IPM_Folder, FolderType.FOLDER_TYPE_IPF_APPOINTMENT);
                            info.Subject = appointmentItem.Subject;
                            info.Type = TORTEZA.Writer.ItemType.APPOINTMENT;
                            // The ICS path is reported both as the EML path and as the saved file
                            // path.
                            info.EmlPath = appointmentItem.ICSPath;
                            info.SavedFilePath = info.EmlPath;
                            break;

                        case IPMClassType.IPM_CLASS_CONTACT:
                            ContactItem m_ContactItemObj = (ContactItem)p_objParams.objGenericMsgItem;
                            // Contacts and distribution lists both report the CONTACT type and no
                            // subject.
                            isSuccess = saveContacts(m_ContactItemObj, IPM_Folder, FolderType.FOLDER_TYPE_IPF_CONTACT);
                            info.Type = TORTEZA.Writer.ItemType.CONTACT;
                            break;

                        case IPMClassType.IPM_CLASS_DISTLIST:
                            DistListItem f_DListItem = (DistListItem)p_objParams.objGenericMsgItem;
                            isSuccess = saveDistList(f_DListItem, IPM_Folder, FolderType.FOLDER_TYPE_IPF_CONTACT_GROUPS);
                            info.Type = TORTEZA.Writer.ItemType.CONTACT;
                            break;

                        case IPMClassType.IPM_CLASS_MAIL:
                            Mail sysEmail = (Mail)p_objParams.objGenericMsgItem;
                            
                            // For mail, IPM_Folder is reused to hold the EML file path rather than
                            // a folder.
                            IPM_Folder = sysEmail.m_strEMLFilePath;
                            if (m_MailService == null)
                            {
                                createService(p_objParams);                                
                            }
                            // Without a prepared EML, the mail is converted into a uniquely named
                            // temporary file, such as %TEMP%\<guid>.EML. isSuccess then holds the
                            // conversion result until the upload replaces it.
                            if (IPM_Folder == null)
                            {
                                string currTimeStamp = Guid.NewGuid().ToString();
                                string filePath = System.IO.Path.GetTempPath();
                                IPM_Folder = filePath + currTimeStamp + ".EML";
                                isSuccess = saveEmailToEML(sysEmail, IPM_Folder);
                            }
                            // The upload happens only when the mail has a folder path. Otherwise
                            // the result is just the EML conversion result, or false if an EML was
                            // already given.
                            if (!string.IsNullOrEmpty(sysEmail.m_strFolderPath))
                            {
                                string strFolderPath = null;
                                // Trim removes backslashes at both ends, so \Inbox\Archive\
                                // becomes Inbox\Archive, which is the label path handed to
                                // AddEMLToGapps.
                                if (sysEmail.m_strFolderPath.StartsWith("\\"))
                                    strFolderPath = sysEmail.m_strFolderPath.Trim(new char[] { '\\' });
                                else
                                    strFolderPath = sysEmail.m_strFolderPath;
                                string strSubFolder = null;
                                if (sysEmail.m_strFolderPath.Contains("\\"))
                                    strSubFolder = sysEmail.m_strFolderPath.Substring(0, sysEmail.m_strFolderPath.LastIndexOf("\\"));
                                isSuccess = AddEMLToGapps(IPM_Folder, strFolderPath);
                                info.Subject = sysEmail.Subject;
                                info.Type = TORTEZA.Writer.ItemType.EMAIL;
                                // The EML is deleted after the upload attempt whether it succeeded
                                // or not. This includes an EML file that came with the mail.
                                if (System.IO.File.Exists(IPM_Folder))
                                {
                                    System.IO.File.Delete(IPM_Folder);
                                }
                            }
                            break;
                        case IPMClassType.IPM_CLASS_DOCUMENT:
                            DocumentItem objDocument = (DocumentItem)p_objParams.objGenericMsgItem;
                            saveFileToDrive("","");
                            break;
                        // Journal, note and task items upload nothing. isSuccess stays false, so
                        // they are reported as export failures.
                        case IPMClassType.IPM_CLASS_JOURNALENTRY:
                            break;
                        case IPMClassType.IPM_CLASS_NOTE:
                            break;
                        case IPMClassType.IPM_CLASS_TASK:
                            break;

                    }
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "addItem", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "addItem", exp.StackTrace);
                }
                finally
                {
                    // Runs even after an exception, so every online call raises exactly one event.
                    // Failures carry the fixed message 'Fail To Export'.
                    if (isSuccess)
                    {
                        m_objWriter.RaiseOnExportSuccess(info);
                    }
                    else
                    {
                        info.ErrorMsg = "Fail To Export";
                        m_objWriter.RaiseOnExportFailure(info);
                    }
                }
                return isSuccess;
            }
            else
            {
                e_InternateConnectionFail += new NetworkConnectionFail(GmailEngine_e_InternateConnectionFail);
                return isSuccess;
            }
        }

        /// <summary>
        /// Rebuilds the meeting request as a Chilkat email, saves it as an EML and uploads it under
        /// the appointment's FolderPath label. Every error is swallowed, so the appointment save
        /// that follows runs regardless.
        /// </summary>
        private void AddMailInFolder(AppointmentItem f_appointmentItem)
        {
            try
            {
                Email objMail = new Email();
                // The sender falls back from address to display name to organizer. With none of
                // them set, From stays empty.
                if (!string.IsNullOrEmpty(f_appointmentItem.SenderEmailAddress))
                    objMail.From = f_appointmentItem.SenderEmailAddress;
                else if (!string.IsNullOrEmpty(f_appointmentItem.SenderName))
                    objMail.From = f_appointmentItem.SenderName;
                else if (!string.IsNullOrEmpty(f_appointmentItem.Organizer))
                    objMail.From = f_appointmentItem.Organizer;
                if (!string.IsNullOrEmpty(f_appointmentItem.To))
                {
                    // Recipients are split on ';' and added one by one with no name. An empty
                    // segment, such as the one after a trailing ';', is passed on too.
                    string[] TOArrayObj = f_appointmentItem.To.Split(new char[] { ';' });
                    foreach (string s in TOArrayObj)
                    {
                        objMail.AddTo(null,s);
                    }                    
                }
                if (!string.IsNullOrEmpty(f_appointmentItem.CC))
                {
                    string[] TOArrayObj = f_appointmentItem.CC.Split(new char[] { ';' });
                    foreach (string s in TOArrayObj)
                    {
                        objMail.AddCC(null, s);
                    }
                }
                if (!string.IsNullOrEmpty(f_appointmentItem.BCC))
                {
                    string[] TOArrayObj = f_appointmentItem.BCC.Split(new char[] { ';' });
                    foreach (string s in TOArrayObj)
                    {
                        objMail.AddBcc(null, s);
                    }
                }
                if (!string.IsNullOrEmpty(f_appointmentItem.Subject))
                    objMail.Subject = f_appointmentItem.Subject;
                if (!string.IsNullOrEmpty(f_appointmentItem.Body))
                    objMail.Body = f_appointmentItem.Body;
                
                // The EML goes to <assembly folder>\temp\<guid>.EML. The temp folder must already
                // exist, and the file is not removed afterwards.
                String currTimeStamp = Guid.NewGuid().ToString();
                string f_path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                f_path = f_path.Substring(0, f_path.LastIndexOf("\\"));
                string filePath = f_path + "\\temp\\";
                currTimeStamp = filePath + currTimeStamp + ".EML";                
                objMail.SaveEml(currTimeStamp);
                AddEMLToGapps(currTimeStamp, f_appointmentItem.FolderPath);
            }
            catch(Exception exp)
            {
                
            }
        }

        /// <summary>
        /// Saves Distributed list
        /// </summary>
        /// <param name="f_DListItem"></param>
        /// <param name="FolderPath"></param>
        /// <param name="folderType"></param>
        /// <returns></returns>
        private bool saveDistList(DistListItem f_DListItem, string FolderPath, FolderType folderType)
        {
            // Creates or reuses a contact group named after the list and inserts each member as a
            // new contact in it. Returns true only when every member insert finished without a
            // non-protocol exception.
            bool isSuccess = false;
            try
            {
                String name = f_DListItem.Subject;
                // Removes every character outside the range 0x20 to 0x7F, so a subject 'Équipe A'
                // becomes the group title 'quipe A'. Both lookup and creation use this stripped
                // name.
                name = Regex.Replace(name, "[^\\x20-\\x7F]", "");
                Google.Contacts.Group group = new Google.Contacts.Group();
                group.Title = name;

                // Copies the current access and refresh token from whichever credential type is
                // active into the GData OAuth parameters.
                parameters = new OAuth2Parameters()
                {
                    AccessToken = isDomain ? ((ServiceAccountCredential)m_credential).Token.AccessToken : ((UserCredential)m_credential).Token.AccessToken,
                    RefreshToken = isDomain ? ((ServiceAccountCredential)m_credential).Token.RefreshToken : ((UserCredential)m_credential).Token.RefreshToken
                };
                RequestSettings rs = new RequestSettings("PrinoVex Google Writer", parameters);
                ContactsRequest contactRequest = new ContactsRequest(rs);
                String groupId = null;
                GroupMembership groupMembership = new GroupMembership();

                try
                {
                    // An existing group with the same title is reused; otherwise one is created in
                    // the default user's group feed. If both fail, the error is logged and members
                    // are inserted with an empty group membership.
                    groupId = GetGroupId(contactRequest, name);
                    if (groupId == null)
                    {
                        Google.Contacts.Group obj = contactRequest.Insert<Google.Contacts.Group>(new Uri("https://www.google.com/m8/feeds/groups/default/full"), group);
                        groupId = obj.Id;
                        groupMembership.HRef = groupId;
                    }
                    else
                    {
                        groupMembership.HRef = groupId;
                    }

                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "saveDistList() ", exp.Message);
                }
                // No lookup is made for existing contacts, so exporting the same list twice
                // creates duplicate contacts.
                foreach (DistListEntry entry in f_DListItem.Members)
                {
                    Google.Contacts.Contact conObj = new Google.Contacts.Contact();
                    try
                    {
                        Google.GData.Extensions.Name ContactName = new Google.GData.Extensions.Name();
                        ContactName.FullName = entry.Name;
                        conObj.Name = ContactName;
                        if (!string.IsNullOrEmpty(entry.EmailID) && !string.IsNullOrWhiteSpace(entry.EmailID))
                        {
                            string[] arrEmailId = entry.EmailID.Split(new char[] { ';' });
                            if (arrEmailId.Length > 1 && !string.IsNullOrWhiteSpace(arrEmailId[0]) && !string.IsNullOrWhiteSpace(arrEmailId[1]))
                            {
                                conObj.Emails.Add(new EMail() { Primary = true,
                                                                       Rel = @"http://schemas.google.com/g/2005#home", 
                                                                       Address = arrEmailId[0]

                                });
                                conObj.Emails.Add(new EMail()
                                {
                                    Primary = false,
                                    Rel = @"http://schemas.google.com/g/2005#home",
                                    Address = arrEmailId[1]

                                });
                            }
                            else
                            {
                                if(!string.IsNullOrWhiteSpace(arrEmailId[0]))
                                conObj.Emails.Add(new EMail()
                                {
                                    Primary = true,
                                    Rel = @"http://schemas.google.com/g/2005#home",
                                    Address = arrEmailId[0]

                                });
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveDistList() ", exp.Message);
                    }
                    Google.Contacts.Contact _newContact = null;
                    Uri feedUri = new Uri(ContactsQuery.CreateContactsUri("default"));
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(feedUri);
                    httpRequest.AllowWriteStreamBuffering = true;
                    httpRequest.SendChunked = true;
                    try
                    {
                        conObj.GroupMembership.Add(groupMembership);
                        // Insert posts to the default user's contacts feed. A
                        // ProtocolViolationException gets one more attempt, while any other
                        // exception ends the whole list in the outer catch.
                        _newContact = contactRequest.Insert<Google.Contacts.Contact>(feedUri, conObj);
                    }
                    catch (ProtocolViolationException exp)
                    {
                        HttpWebRequest httpRequest1 = (HttpWebRequest)WebRequest.Create(feedUri);
                        httpRequest1.AllowWriteStreamBuffering = true;
                        httpRequest1.SendChunked = true;
                        contactRequest.Insert<Google.Contacts.Contact>(feedUri, conObj);
                    }

                }
                isSuccess = true;

            }
            catch (Exception exp)
            {

                isSuccess = false;
                m_objLogFile.LogError("GmailEngine", "saveDistList() ", exp.Message);
            }
            return isSuccess;
        }

        private void Add(ref bool f_itemCreated,ref string FolderPath,GenericMessageItem f_messageItem ,ref ItemInfo f_InfoObj)
        {
        }

        /// <summary>
        /// creates attachment for events
        /// </summary>
        /// <param name="p_AttachmentPath"></param>
        /// <returns></returns>
        private Google.Apis.Calendar.v3.Data.EventAttachment CreateAttachmentToDrive(String p_AttachmentPath)
        {
            // Uploads the file to Drive and turns its Drive v2 metadata into a calendar attachment
            // (title, MIME type, browser link). Returns null when the upload or the lookup fails;
            // callers skip null attachments.
            String f_filepath = p_AttachmentPath;

            Google.Apis.Calendar.v3.Data.EventAttachment f_fileObj = null;
            try
            {
                string fileId = null;
                try
                {
                    fileId = saveFileToDrive(f_filepath, null);
                }
                catch (Exception p_exp)
                {
                    if (fileId == null)
                    {
                        m_objLogFile.LogError("GmailEngine", "METHOD_NAME  FileId null -> " + f_filepath, p_exp.Message);
                    }
                }
                // A new v2 client is built on every call. Files.Get throws when the upload gave no
                // id, and that lands in the outer catch.
                createV2DriveService();
                V2File f_FileObj2 = m_V2DriveService.Files.Get(fileId).Execute();

                f_fileObj = new Google.Apis.Calendar.v3.Data.EventAttachment();
                f_fileObj.Title = f_FileObj2.Title;
                f_fileObj.MimeType = f_FileObj2.MimeType;
                f_fileObj.FileUrl = f_FileObj2.AlternateLink;
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "METHOD_NAME", exp.Message);
            }
            return f_fileObj;
        }

        /// <summary>
        /// saves the email in EML format
        /// </summary>
        /// <param name="p_sysEmail"></param>
        /// <param name="p_tmpEmlPath"></param>
        /// <returns></returns>
        private bool saveEmailToEML(Mail p_sysEmail, String p_tmpEmlPath)
        {
            // Converts the Mail item into an EML file at the given path through MailManipulator,
            // passing the same path as both arguments. Errors are logged and give false.
            bool isSuccess = false;
            try
            {
                String systemTmpPath = p_tmpEmlPath;
                MailManipulator mailManipulator = new MailManipulator();
                isSuccess = mailManipulator.convertEmailItemToEml(ref p_sysEmail, systemTmpPath, systemTmpPath);
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "saveEmailToEML", exp.Message);
                m_objLogFile.LogError("GmailEngine", "saveEmailToEML", exp.StackTrace);
            }
            return isSuccess;
        }

        /// <summary>
        /// saves email item in MSG format
        /// </summary>
        /// <param name="p_sysEmail">Mail</param>
        /// <param name="p_tmpEmlPath">Path of MSG file</param>
        /// <returns></returns>
        private bool saveEmailToMSG(Mail p_sysEmail, String p_tmpEmlPath)
        {
            // Works like saveEmailToEML but writes MSG format; errors are logged under the
            // saveEmailToEML name.
            bool isSuccess = false;
            try
            {
                String systemTmpPath = p_tmpEmlPath;
                MailManipulator mailManipulator = new MailManipulator();
                isSuccess = mailManipulator.convertEmailItemToMsg(ref p_sysEmail, systemTmpPath, systemTmpPath);
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "saveEmailToEML", exp.Message);
                m_objLogFile.LogError("GmailEngine", "saveEmailToEML", exp.StackTrace);
            }
            return isSuccess;
        }

        #region Update emlnodes headers
        /// <summary>
        /// Rewrites X.500-style addresses in From, To, Cc, Bcc and ReplyTo to the plain common name
        /// before upload. For example, 'CN=sales/O=corp/OU=x' loses everything up to the first '='
        /// and everything from '/O=' on, leaving 'sales'.
        /// </summary>
        private void ChangeCNValues(ref Email objEml, string p_Destipath)
        {
            String methodName = "ChangeCNValues";
            try
            {
                if (objEml != null)
                {
                    if (!string.IsNullOrEmpty(objEml.From))
                    {
                        // From is changed only when it starts with CN=, and it is then written
                        // back as the From header too.
                        if (objEml.From.StartsWith("CN="))
                        {
                            objEml.From = objEml.From.Substring(objEml.From.IndexOf("=") + 1);
                            if (objEml.From.Contains("/O="))
                            {
                                objEml.From = objEml.From.Substring(0, objEml.From.IndexOf("/O="));
                            }
                            objEml.AddHeaderField("From", objEml.From);
                        }
                    }

                    string to = objEml.GetHeaderField("To");
                    if (!string.IsNullOrEmpty(to))
                    {
                        // A To header with any CN= part is rebuilt part by part. A part without
                        // '=' keeps its whole text, since IndexOf returns -1 and the cut starts at
                        // index 0.
                        if (to.Contains("CN="))
                        {
                            string[] toArr = to.Split(new char[] { ',' });
                            to = null;
                            foreach (string s in toArr)
                            {
                                string temp = s.Substring(s.IndexOf("=") + 1);
                                if (temp.Contains("/O="))
                                {
                                    temp = temp.Substring(0, temp.IndexOf("/O="));
                                }
                                to = to + "," + temp;
                            }
                            objEml.AddHeaderField("To", to);
                        }
                    }

                    string cc = objEml.GetHeaderField("Cc");
                    if (!string.IsNullOrEmpty(cc))
                    {
                        if (cc.Contains("CN="))
                        {
                            string[] toArr = cc.Split(new char[] { ',' });
                            // The 'to' variable is reused as the accumulator for Cc and Bcc, and
                            // it is reset to null before each list is rebuilt.
                            to = null;
                            foreach (string s in toArr)
                            {
                                string temp = s.Substring(s.IndexOf("=") + 1);
                                if (temp.Contains("/O="))
                                {
                                    temp = temp.Substring(0, temp.IndexOf("/O="));
                                }
                                to = to + "," + temp;
                            }
                            objEml.AddHeaderField("Cc", to);
                        }
                    }

                    string bcc = objEml.GetHeaderField("Bcc");
                    if (!string.IsNullOrEmpty(bcc))
                    {
                        if (bcc.Contains("CN="))
                        {
                            string[] toArr = bcc.Split(new char[] { ',' });
                            to = null;
                            foreach (string s in toArr)
                            {
                                string temp = s.Substring(s.IndexOf("=") + 1);
                                if (temp.Contains("/O="))
                                {
                                    temp = temp.Substring(0, temp.IndexOf("/O="));
                                }
                                to = to + "," + temp;
                            }
                            objEml.AddHeaderField("Bcc", to);
                        }
                    }

                    // ReplyTo is rewritten through the property only, in the same way as From.
                    if (!string.IsNullOrEmpty(objEml.ReplyTo))
                        if (objEml.ReplyTo.StartsWith("CN="))
                        {
                            objEml.ReplyTo = objEml.ReplyTo.Substring(objEml.ReplyTo.IndexOf("=") + 1);
                            if (objEml.ReplyTo.Contains("/O="))
                            {
                                objEml.ReplyTo = objEml.ReplyTo.Substring(0, objEml.ReplyTo.IndexOf("/O="));
                            }
                        }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", methodName, exp.Message);
                m_objLogFile.LogError("GmailEngine", methodName, exp.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Uploads one EML file into Gmail under the label path p_EMLParent. The file is rewritten
        /// in place first and then sent as raw base64url, and the label is found or created under
        /// lockobj. Returns false when offline or when all three insert attempts fail.
        /// </summary>
        private bool AddEMLToGapps(string p_EMLPath, string p_EMLParent)
        {
            bool queryResult = false;
            string ImdFileStr = null;
            Message message = new Message();
            if (isInternetConnectionAvailable())
            {
                try
                {
                    Email objEmail = new Email();
                    // Addresses are normalized and saved back over the same file, so this call
                    // changes the source EML on disk.
                    objEmail.LoadEml(p_EMLPath);
                    ChangeCNValues(ref objEmail, p_EMLPath);
                    objEmail.SaveEml(p_EMLPath);                
                    // Opening the file for read and write and closing it at once makes a locked or
                    // read-only file fail here. That ends in the outer catch before any request is
                    // sent.
                    FileStream objFileName = new FileStream(p_EMLPath, FileMode.Open, FileAccess.ReadWrite);
                    Byte[] ImdFile = null;
                    char[] paddingChars = new char[] { '=' };
                    objFileName.Close();
                    ImdFile = System.IO.File.ReadAllBytes(p_EMLPath);

                    // Gmail's raw field takes URL-safe base64 without padding: '+' becomes '-',
                    // '/' becomes '_' and trailing '=' characters are dropped, so 'ab+/cd==' is
                    // sent as 'ab-_cd'.
                    ImdFileStr = System.Convert.ToBase64String(ImdFile).TrimEnd(paddingChars).Replace('+', '-').Replace('/', '_');
                    if (m_MailService == null)
                    {
                        // The parameterless createService builds only the Gmail client.
                        createService();
                    }

                    UsersResource f_UserResource = m_MailService.Users;

                    UsersResource.LabelsResource f_Labels = f_UserResource.Labels;

                    UsersResource.LabelsResource.ListRequest ReqForLabelList = f_Labels.List("me");

                    String EML_ParentIDForMail = null;

                    lock (lockobj)
                    {
                        // Listing, matching and creating happen under one lock, so a label created
                        // by a parallel upload on this instance is seen by the next one. A null
                        // p_EMLParent throws in the loop below and gives false.
                        IList<Label> Labels = ReqForLabelList.Execute().Labels;

                        // Remove double print space in label path
                        while (p_EMLParent.Contains("  "))
                        {
                            p_EMLParent = p_EMLParent.Replace("  ", " ");
                        }

                        // Gives the existing label id for the path, or null when no label matches
                        // after normalization.
                        EML_ParentIDForMail = getLabelId(Labels, p_EMLParent);

                        if (EML_ParentIDForMail == null)
                        {
                            EML_ParentIDForMail = createLabel(EML_ParentIDForMail, p_EMLParent, m_MailService);
                        }
                    }
                    UsersResource.MessagesResource.InsertRequest f_ReqforMail = null;
                    // The message carries exactly one label id, that of the target folder.
                    string[] labelIds = { EML_ParentIDForMail };
                    message.LabelIds = labelIds.ToList();
                    message.Raw = ImdFileStr;
                    f_ReqforMail = m_MailService.Users.Messages.Insert(message, "me");
                    // Gmail takes the message's internal date from its Date header instead of the
                    // insert time, so imported mail keeps its original date order.
                    f_ReqforMail.InternalDateSource = UsersResource.MessagesResource.InsertRequest.InternalDateSourceEnum.DateHeader;
                    // Makes up to three attempts with the same request and no delay between them.
                    // The first success stops the loop, and each failure is logged.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            f_ReqforMail.Execute();
                            queryResult = true;
                            objFileName.Close();
                            break;
                        }
                        catch (Exception exp)
                        {
                            m_objLogFile.LogError("GmailEngine", "AddEMLToGapps : f_ReqforMail.Execute() -> ", exp.Message);
                            queryResult = false;
                        }
                    }
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "AddEMLToGapps", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "AddEMLToGapps", exp.StackTrace);
                }
            }
            return queryResult;
        }

        /// <summary>
        /// Builds only the Gmail client from the current credential, with the 60-minute timeout.
        /// For a service account, a token must be fetched first. Exceptions are swallowed and give
        /// false.
        /// </summary>
        private bool createService()
        {
            bool isSuccess = false;
            try
            {
                if (isDomain)
                {
                    if (((ServiceAccountCredential)m_credential).RequestAccessTokenAsync(CancellationToken.None).Result)
                    {
                        // create service.
                        m_MailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                        {
                            ApplicationName = "PrinoVex Google Writer",
                            HttpClientInitializer = (ServiceAccountCredential)m_credential
                        });
                        isSuccess = true;
                        m_MailService.HttpClient.Timeout = TimeSpan.FromMinutes(60);
                    }
                }
                else
                {
                    m_MailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = (UserCredential)m_credential,
                        ApplicationName = "PrinoVex Google Writer",
                    });
                    isSuccess = true;
                    m_MailService.HttpClient.Timeout = TimeSpan.FromMinutes(60);
                }               
                
            }
            catch (Exception exp)
            {
                
            }
            return isSuccess;
        }

        private void GetRequestStreamCallback(IAsyncResult ar)
        {
            try
            {
            }
            catch (Exception exp)
            {

            }
        }

        /// <summary>
        /// Creates a nested Gmail label path level by level and returns the id of the deepest
        /// label. The first argument is not read. Returns null when offline, for IPMRootFolder, or
        /// when the deepest level failed.
        /// </summary>
        private String createLabel(string p_lblName, string p_EMLParent, GmailService p_MailService)
        {
            string retVal = null;
            if (isInternetConnectionAvailable())
            {
                Label label = new Label();
                label.Name = p_EMLParent;
                try
                {
                    // IPMRootFolder is created as a single top-level label, and no id is returned
                    // for it.
                    if (p_EMLParent == "IPMRootFolder")
                    {
                        p_MailService.Users.Labels.Create(label, "me").Execute();
                    }
                    else
                    {
                        String p_lblNameStr = null;
                        // Normalizes the folder path: leading backslashes are removed, '/' inside
                        // a name becomes '_', and backslashes become Gmail's '/' nesting. So
                        // '\Inbox\Q1/Q2\Notes' becomes 'Inbox/Q1_Q2/Notes'.
                        label.Name = p_EMLParent.TrimStart(new char[] { '\\' });
                        if (label.Name.Contains('/'))
                        {
                            label.Name = label.Name.Replace('/', '_');
                        }
                        if (label.Name.Contains(@"\"))
                        { label.Name = label.Name.Replace(@"\", @"/"); }
                        p_lblNameStr = label.Name;
                        string[] p_LblNameArr = p_lblNameStr.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                        //  Add Label on Gmail Account

                        IList<Label> f_LblList = m_MailService.Users.Labels.List("me").Execute().Labels;
                        // The label list is read once before the loop and is only used to find
                        // levels that already existed.
                        Label f_Lbl = label;
                        String createLbl = null;
                        foreach (string s in p_LblNameArr)
                        {
                            try
                            {
                                f_Lbl = new Label();
                                string ParentLblId = null;

                                // Remove double print space in label path
                                while (p_lblNameStr.Contains("  "))
                                {
                                    p_lblNameStr = p_lblNameStr.Replace("  ", " ");
                                }
                                // createLbl accumulates the path so far. For 'Inbox/Q1_Q2/Notes'
                                // the lookups are 'Inbox', then 'Inbox\Q1_Q2', then
                                // 'Inbox\Q1_Q2\Notes', and getLabelId turns the backslashes back
                                // into '/'.
                                ParentLblId = getLabelId(f_LblList, (createLbl + "/" + s).Trim(new char[] { '/' }).Replace("/", "\\"));
                                if (ParentLblId != null)
                                {
                                    // An existing level is fetched so that f_Lbl carries its id in
                                    // case it is the last level.
                                    f_Lbl = p_MailService.Users.Labels.Get("me", ParentLblId).Execute();
                                    createLbl = createLbl + "/" + s;
                                }
                                else
                                {
                                    // A missing level is created under its full slash-separated
                                    // name, which Gmail shows nested under its parent.
                                    createLbl = createLbl + "/" + s;
                                    createLbl = createLbl.Trim(new char[] { '/' });
                                    f_Lbl.Name = createLbl;
                                    f_Lbl = p_MailService.Users.Labels.Create(f_Lbl, "me").Execute();
                                }

                            }
                            catch (Exception exp)
                            {

                            }
                        }
                        // f_Lbl is the label for the last segment. When that segment's request
                        // threw, f_Lbl is a blank Label and the id is null.
                        retVal = f_Lbl.Id;
                    }
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "createLabel", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "createLabel", exp.StackTrace);
                }
            }
            else
            {

            }
            return retVal;
        }

        /// <summary>
        /// Finds the id of the label whose name equals the folder path after normalization,
        /// comparing case-insensitively. Returns null when nothing matches or when the list is
        /// null.
        /// </summary>
        private String getLabelId(IList<Label> lblList, String EML_Parent)
        {
            String ParentIDForMessage = null;
            try
            {
                while (EML_Parent.Contains("  "))
                {
                    EML_Parent = EML_Parent.Replace("  ", " ");
                }
                // Drafts maps to Gmail's DRAFT system label, which label lists report under that
                // name.
                if (EML_Parent == "Drafts")
                {
                    EML_Parent = "DRAFT";
                }

                // Slashes inside a folder name become '_', the same as in createLabel, so a label
                // created from 'Q1/Q2' is found again as 'Q1_Q2'.
                if (EML_Parent.Contains('/'))
                {
                    EML_Parent = EML_Parent.Replace('/', '_');
                }

                foreach (Label f_Lbl in lblList)
                {
                    try
                    {
                        // Leading backslashes and spaces are trimmed and backslashes become '/',
                        // so '\Inbox\Q1/Q2' is compared as 'Inbox/Q1_Q2'. The loop does not stop
                        // at a match, so when two labels differ only by case, the later one wins.
                        EML_Parent = EML_Parent.TrimStart(new char[] { '\\', ' ' });
                        EML_Parent = EML_Parent.Replace("\\", "/");

                        if (f_Lbl.Name.Equals(EML_Parent, StringComparison.OrdinalIgnoreCase))
                        {
                            ParentIDForMessage = f_Lbl.Id;
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "getLabelId", exp.Message);
                        m_objLogFile.LogError("GmailEngine", "getLabelId", exp.StackTrace);

                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "getLabelId", exp.Message);
                m_objLogFile.LogError("GmailEngine", "getLabelId", exp.StackTrace);
            }
            return ParentIDForMessage;
        }

        /// <summary>
        /// Saves a complete folder on Google Drive
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <returns></returns>
        public bool saveFolderToDrive(String FolderPath)
        {
            // Creates a Drive folder at the Drive root, named after the last segment of
            // FolderPath, and uploads the files directly inside it. Subfolders are not uploaded,
            // and a failed file upload does not change the true result.
            String fileId = null;
            bool isUploaded = false;
            if (isInternetConnectionAvailable())
            {
                try
                {
                    if (m_DriveSer == null)
                    {
                        createDriveService();
                    }
                    var body = new File();
                    body.Description = "Folder";
                    body.MimeType = "application/vnd.google-apps.folder";
                    // Path.GetFileName on 'C:\data\Reports' gives 'Reports'; with a trailing
                    // backslash it gives an empty name.
                    body.Name = Path.GetFileName(FolderPath);
                    try
                    {
                        FilesResource.CreateRequest request = m_DriveSer.Files.Create(body);
                        var file = request.Execute();
                        fileId = file.Id;
                        DirectoryInfo dInfo = new DirectoryInfo(FolderPath);
                        foreach (var fileItem in dInfo.GetFiles())
                        {
                            saveFileToDrive(fileItem.FullName, fileId);
                        }
                        isUploaded = true;
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveFolderToDrive", exp.Message);
                        m_objLogFile.LogError("GmailEngine", "saveFolderToDrive", exp.StackTrace);
                        return false;
                    }
                    return isUploaded;
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "saveFolderToDrive", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "saveFolderToDrive", exp.StackTrace);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Saves a file in Drive(or folder in Drive)
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="FolderId"></param>
        /// <returns></returns>
        public String saveFileToDrive(String FilePath, string FolderId)
        {
            // Uploads one file to Drive, inside FolderId when one is given, and returns the new
            // file id. Returns null on failure or when offline, and returns an error text when the
            // raw session request below fails.
            String fileId = null;
            if (isInternetConnectionAvailable())
            {
                try
                {
                    // The Drive client is dropped and rebuilt on every call, so each upload starts
                    // from the current credential.
                    m_DriveSer = null;
                    if (m_DriveSer == null)
                    {
                        createDriveService();
                        
                    }
                    // Reads the credential's current access token; nothing here refreshes it.
                    string accessTok = isDomain ? ((ServiceAccountCredential)m_credential).Token.AccessToken : ((UserCredential)m_credential).Token.AccessToken;
                    string file = FilePath;
                    File body = new File();
                    body.Name = Path.GetFileName(file);
                    body.Description = "";
                    // The MIME type is sniffed from the file content. A missing file throws
                    // FileNotFoundException, which the outer catch logs before the method returns
                    // null.
                    body.MimeType = getMimeFromFile(FilePath);
                    // Without a FolderId, the file lands in the Drive root.
                    if (FolderId != null)
                    {
                        body.Parents = new List<string>(1);
                        body.Parents.Add(FolderId);
                    }

                    // The whole file is read into memory to form the upload stream.
                    byte[] byteArray = System.IO.File.ReadAllBytes(file);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray);

                    try
                    {
                        FilesResource.CreateMediaUpload request = m_DriveSer.Files.Create(
                            body, stream, body.MimeType);
                        // 512 * 1024 = 524288 bytes per chunk, a multiple of the 256 KiB
                        // granularity that Drive requires for resumable chunks.
                        request.ChunkSize = 512 * 1024;

                        FileInfo fileInfo = new FileInfo(FilePath);
                        string mimeType = body.MimeType;
                        var newLine = "\r\n";
                        var list = new List<string>();
                        list.Add("{");
                        // Metadata for the separate v2 session is just the title, joined with
                        // spaces. For a.pdf it is { "title": "a.pdf" }, which is 20 bytes.
                        list.Add("\"title\": \"" + fileInfo.Name + "\"");
                        list.Add("}");
                        var JSONMetaData = string.Join(" ", list.ToArray());

                        var everythingAsBytes = Encoding.UTF8.GetBytes(JSONMetaData);

                        byte[] bytes = System.IO.File.ReadAllBytes(FilePath);

                        //ref: https://developers.google.com/drive/v2/reference/files/insert
                        var url = "https://www.googleapis.com/upload/drive/v2/files?uploadType=resumable";
                        // Content-Length counts the UTF-8 metadata bytes plus the two bytes of the
                        // CRLF written after them: 20 + 2 = 22 for a.pdf.
                        var headerBytesLenth = everythingAsBytes.Length + newLine.Length;
                        var request1 = (HttpWebRequest)WebRequest.Create(url);
                        request1.Method = "POST";
                        accessTok = isDomain ? ((ServiceAccountCredential)m_credential).Token.AccessToken : ((UserCredential)m_credential).Token.AccessToken;
                        // The session request authenticates with the bearer token read above.
                        // X-Upload-Content-Type and X-Upload-Content-Length announce the media
                        // that would follow.
                        request1.Headers.Add("Authorization", string.Format("Bearer {0}", accessTok));
                        request1.ContentLength = headerBytesLenth;
                        request1.ContentType = "application/json; charset=UTF-8";
                        request1.Headers.Add("X-Upload-Content-Type", mimeType);
                        request1.Headers.Add("X-Upload-Content-Length", bytes.Length.ToString());
                        var requestStream = request1.GetRequestStream();
                        requestStream.Write(everythingAsBytes, 0, everythingAsBytes.Length);
                        requestStream.Write(Encoding.UTF8.GetBytes(newLine), 0, Encoding.UTF8.GetByteCount(newLine));
                        requestStream.Close();

                        try
                        {
                            // The response body is read to the end and closed; only an exception
                            // from this request changes the outcome.
                            var response = (HttpWebResponse)request1.GetResponse();

                            Console.WriteLine(response.StatusDescription);

                            requestStream = response.GetResponseStream();
                            var readStream = new StreamReader(requestStream);

                            var data = readStream.ReadToEnd();

                            readStream.Close();
                            requestStream.Close();
                            response.Close();
                        }
                        catch (Exception ex)
                        {
                            // On failure, the method returns this message text in place of a file
                            // id.
                            return "Exception uploading file: uploading file." + ex.Message;
                        }
                        // The actual upload is done by the library request. ResponseBody is null
                        // when the upload fails, and reading its Id then throws into the catch,
                        // which leaves the id null.
                        request.Upload();
                        var file1 = request.ResponseBody;
                        fileId = file1.Id;
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveFileToDrive", exp.Message);
                        m_objLogFile.LogError("GmailEngine", "saveFileToDrive", exp.StackTrace);
                    }
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "saveFileToDrive", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "saveFileToDrive", exp.StackTrace);
                }
            }
            else
            {

            }
            return fileId;
        }

        /// <summary>
        /// Method gets MIME type of file passed as argument
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string getMimeFromFile(string filename)
        {
            // A missing file throws instead of returning a type; saveFileToDrive catches it.
            if (!System.IO.File.Exists(filename))
                throw new FileNotFoundException(filename + " not found");

            byte[] buffer = new byte[256];
            using (FileStream fs = new FileStream(filename, FileMode.Open))
            {
                // At most the first 256 bytes are read. For shorter files the rest of the buffer
                // stays zero and is still passed, since the size argument is always 256.
                if (fs.Length >= 256)
                    fs.Read(buffer, 0, 256);
                else
                    fs.Read(buffer, 0, (int)fs.Length);
            }
            try
            {
                uint mimetype;
                // The HRESULT is not checked; the out value is read as the address of the MIME
                // string.
                FindMimeFromData(0, null, buffer, 256, null, 0, out mimetype, 0);
                IntPtr mimeTypePtr = new IntPtr(mimetype);
                string mime = Marshal.PtrToStringUni(mimeTypePtr);
                // The string is allocated by COM, so it is freed here after being copied into a
                // managed string.
                Marshal.FreeCoTaskMem(mimeTypePtr);
                return mime;
            }
            catch (Exception e)
            {
                // Any marshaling failure yields the fixed type unknown/unknown.
                return "unknown/unknown";
            }
        }

        /// <summary>
        /// Gets the id of the contact group with the given title
        /// </summary>
        /// <param name="contactRequest"></param>
        /// <param name="f_ConFolder"></param>
        /// <returns></returns>
        private String GetGroupId(ContactsRequest contactRequest, String f_ConFolder)
        {
            // Returns the id of the first group whose title equals f_ConFolder exactly, or null.
            // 'My Contacts' and '($People)' are mapped to the system group title 'System Group: My
            // Contacts'. An error while fetching the groups is not caught here and reaches the
            // caller.
            Google.GData.Client.Feed<Google.Contacts.Group> f = contactRequest.GetGroups();
            String f_grpID = null;
            try
            {
                foreach (Google.Contacts.Group entry in f.Entries)
                {
                    if (f_ConFolder == "My Contacts" || f_ConFolder == "($People)")
                    {
                        f_ConFolder = "System Group: My Contacts";
                    }
                    if (entry.Title == f_ConFolder)
                    {
                        f_grpID = entry.Id;
                        return f_grpID;
                    }
                }
            }
            catch (Exception exp)
            {

            }
            return f_grpID;
        }

        /// <summary>
        /// gets Mime-type
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private String getMimeType(String fileName)
        {
            // Looks up the extension's Content Type under HKEY_CLASSES_ROOT. Every other outcome
            // keeps application/unknown, including an extension with no registry key, which ends
            // in the catch.
            string mimeType = "application/unknown";
            try
            {
                string ext = System.IO.Path.GetExtension(fileName).ToLower();
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext);
                object pp = regKey.GetValue("Content Type");
                if (regKey != null && regKey.GetValue("Content Type") != null)
                    mimeType = regKey.GetValue("Content Type").ToString();
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("GmailEngine", "getMimeType", exp.Message);
                m_objLogFile.LogError("GmailEngine", "getMimeType", exp.StackTrace);
            }
            return mimeType;
        }


        /// <summary>
        /// Maps a ContactItem onto a GData contact, inserts it, and then uploads any contact photo.
        /// Each field group is built in its own try block, so a failure in one group is logged and
        /// the other groups are still sent.
        /// </summary>
        private bool saveContacts(ContactItem p_ContactItemObj, String p_FolderPath, FolderType p_FolderType)
        {
            bool isSuccess = false;
            if (isInternetConnectionAvailable())
            {
                try
                {
                    Google.Contacts.Contact conObj = new Google.Contacts.Contact();
                    // Creates Name
                    try
                    {
                        conObj.Name = new Google.GData.Extensions.Name();
                        // Title goes to the name prefix and NickName to the additional name. Blank
                        // or whitespace values are skipped.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.FullName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.FullName))
                            conObj.Name.FullName = p_ContactItemObj.FullName;
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Title) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Title))
                            conObj.Name.NamePrefix = p_ContactItemObj.Title;
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Suffix) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Suffix))
                            conObj.Name.NameSuffix = p_ContactItemObj.Suffix;
                        if (!string.IsNullOrEmpty(p_ContactItemObj.FirstName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.FirstName))
                            conObj.Name.GivenName = p_ContactItemObj.FirstName;
                        if (!string.IsNullOrEmpty(p_ContactItemObj.NickName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.NickName))
                            conObj.Name.AdditionalName = p_ContactItemObj.NickName;
                        if (!string.IsNullOrEmpty(p_ContactItemObj.LastName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.LastName))
                            conObj.Name.FamilyName = p_ContactItemObj.LastName;
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding Name values due to :- " + exp.Message);

                    }
                    // Creates PersonalInfo
                    try
                    {
                        // An organization entry is added when any company, department, title,
                        // location or profession field is set.
                        if ((!string.IsNullOrEmpty(p_ContactItemObj.Companies) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Companies))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.CompanyName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.CompanyName))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.Department) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Department))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.JobTitle) && !string.IsNullOrWhiteSpace(p_ContactItemObj.JobTitle))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OfficeLocation) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OfficeLocation))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.Profession) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Profession))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.JobTitle) && !string.IsNullOrWhiteSpace(p_ContactItemObj.JobTitle)))
                        {
                            // The two checks together mean a null or empty JobTitle. In that case
                            // JobTitle is replaced on the item itself by '_', so the organization
                            // has a title and a label.
                            if (string.IsNullOrEmpty(p_ContactItemObj.JobTitle) && string.IsNullOrWhiteSpace(p_ContactItemObj.JobTitle))
                            {
                                p_ContactItemObj.JobTitle = "_";
                            }
                            // JobTitle fills both Title and Label. Companies only triggers the
                            // entry and is not copied.
                            conObj.Organizations.Add(new Organization()
                            {
                                Name = p_ContactItemObj.CompanyName,
                                Department = p_ContactItemObj.Department,
                                Title = p_ContactItemObj.JobTitle,
                                Location = p_ContactItemObj.OfficeLocation,
                                JobDescription = p_ContactItemObj.Profession,
                                Label = p_ContactItemObj.JobTitle
                            }
                            );
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding PersonalInfo  due to :- " + exp.Message);
                    }
                    // Creates Telephone
                    try
                    {
                        Google.GData.Extensions.PhoneNumber objPhone;
                        if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#work";
                            objPhone.Value = p_ContactItemObj.BusinessTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        // Each non-blank number becomes one phone entry with its GData rel. The
                        // Business2, Home2 and Other numbers all use the #other rel.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Business2TelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Business2TelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#other";
                            objPhone.Value = p_ContactItemObj.Business2TelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.AssistantTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.AssistantTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#assistant";
                            objPhone.Value = p_ContactItemObj.AssistantTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.CallbackTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.CallbackTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#callback";
                            objPhone.Value = p_ContactItemObj.CallbackTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.CarTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.CarTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#car";
                            objPhone.Value = p_ContactItemObj.CarTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.CompanyMainTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.CompanyMainTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#company_main";
                            objPhone.Value = p_ContactItemObj.CompanyMainTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.HomeTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#home";
                            objPhone.Value = p_ContactItemObj.HomeTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Home2TelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Home2TelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#other";
                            objPhone.Value = p_ContactItemObj.Home2TelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.MobileTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.MobileTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#mobile";
                            objPhone.Value = p_ContactItemObj.MobileTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.OtherTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#other";
                            objPhone.Value = p_ContactItemObj.OtherTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.PagerNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.PagerNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#pager";
                            objPhone.Value = p_ContactItemObj.PagerNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.PrimaryTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.PrimaryTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#main";
                            objPhone.Value = p_ContactItemObj.PrimaryTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.RadioTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.RadioTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#radio";
                            objPhone.Value = p_ContactItemObj.RadioTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.TelexNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.TelexNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#telex";
                            objPhone.Value = p_ContactItemObj.TelexNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.TTYTDDTelephoneNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.TTYTDDTelephoneNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#tty_tdd";
                            objPhone.Value = p_ContactItemObj.TTYTDDTelephoneNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.ISDNNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.ISDNNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#isdn";
                            objPhone.Value = p_ContactItemObj.ISDNNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessFaxNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessFaxNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#work_fax";
                            objPhone.Value = p_ContactItemObj.BusinessFaxNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.HomeFaxNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeFaxNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#home_fax";
                            objPhone.Value = p_ContactItemObj.HomeFaxNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.OtherFaxNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherFaxNumber))
                        {
                            objPhone = new Google.GData.Extensions.PhoneNumber();
                            objPhone.Rel = "http://schemas.google.com/g/2005#other_fax";
                            objPhone.Value = p_ContactItemObj.OtherFaxNumber;
                            conObj.Phonenumbers.Add(objPhone);
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding Telephone  due to :- " + exp.Message);
                    }
                    // Creates PostalAddress
                    try
                    {
                        // The home address is marked primary. It is added only when one of the
                        // parts checked at the end is set, and the country code field is never
                        // copied.
                        Google.GData.Extensions.StructuredPostalAddress objPostalAddress = new Google.GData.Extensions.StructuredPostalAddress();
                        if ((!string.IsNullOrEmpty(p_ContactItemObj.HomeAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddress))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCity) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressCity))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCountry) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressCountry))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCountryCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressCountryCode))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressPostalCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressPostalCode))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressPostOfficeBox) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressPostOfficeBox))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressState) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressState))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressStreet) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressStreet)))
                        {
                            objPostalAddress.Primary = true;
                            objPostalAddress.Rel = "http://schemas.google.com/g/2005#home";
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddress))
                            {

                                objPostalAddress.Housename = p_ContactItemObj.HomeAddress;
                            }
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCity) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressCity))
                                objPostalAddress.City = p_ContactItemObj.HomeAddressCity;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressCountry) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressCountry))
                                objPostalAddress.Country = p_ContactItemObj.HomeAddressCountry;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressPostalCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressPostalCode))
                                objPostalAddress.Postcode = p_ContactItemObj.HomeAddressPostalCode;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressPostOfficeBox) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressPostOfficeBox))
                                objPostalAddress.Pobox = p_ContactItemObj.HomeAddressPostOfficeBox;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressState) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressState))
                                objPostalAddress.Region = p_ContactItemObj.HomeAddressState;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.HomeAddressStreet) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HomeAddressStreet))
                                objPostalAddress.Street = p_ContactItemObj.HomeAddressStreet;
                            if (objPostalAddress.Housename != null || objPostalAddress.City != null || objPostalAddress.Country != null ||
                                objPostalAddress.Postcode != null || objPostalAddress.Pobox != null || objPostalAddress.Subregion != null || objPostalAddress.Street != null)
                                conObj.PostalAddresses.Add(objPostalAddress);
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding HomeAddress  due to :- " + exp.Message);
                    }
                    try
                    {
                        Google.GData.Extensions.StructuredPostalAddress objPostalAddress = new Google.GData.Extensions.StructuredPostalAddress();
                        if ((!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddress))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressCity) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressCity))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressCountry) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressCountry))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.WorkAddressCountryCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.WorkAddressCountryCode))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressPostalCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressPostalCode))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressPostOfficeBox) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressPostOfficeBox))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressState) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressState))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressStreet) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressStreet)))
                        {

                            // Work and other addresses are never primary.
                            objPostalAddress.Primary = false;
                            objPostalAddress.Rel = "http://schemas.google.com/g/2005#work";
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddress))
                            {

                                objPostalAddress.Housename = p_ContactItemObj.BusinessAddress;
                            }
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressCity) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressCity))
                                objPostalAddress.City = p_ContactItemObj.BusinessAddressCity;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressCountry) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressCountry))
                                objPostalAddress.Country = p_ContactItemObj.BusinessAddressCountry;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressPostalCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressPostalCode))
                                objPostalAddress.Postcode = p_ContactItemObj.BusinessAddressPostalCode;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressPostOfficeBox) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressPostOfficeBox))
                                objPostalAddress.Pobox = p_ContactItemObj.BusinessAddressPostOfficeBox;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressState) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressState))
                                objPostalAddress.Region = p_ContactItemObj.BusinessAddressState;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessAddressStreet) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessAddressStreet))
                                objPostalAddress.Street = p_ContactItemObj.BusinessAddressStreet;
                            if (objPostalAddress.Housename != null || objPostalAddress.City != null || objPostalAddress.Country != null ||
                                objPostalAddress.Postcode != null || objPostalAddress.Pobox != null || objPostalAddress.Subregion != null || objPostalAddress.Street != null)
                                conObj.PostalAddresses.Add(objPostalAddress);
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding WorkAddress  due to :- " + exp.Message);
                    }
                    try
                    {
                        Google.GData.Extensions.StructuredPostalAddress objPostalAddress = new Google.GData.Extensions.StructuredPostalAddress();
                        if ((!string.IsNullOrEmpty(p_ContactItemObj.OtherAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddress))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCity) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressCity))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCountry) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressCountry))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCountryCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressCountryCode))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressPostalCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressPostalCode))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressPostOfficeBox) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressPostOfficeBox))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressState) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressState))
                            || (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressStreet) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressStreet)))
                        {

                            objPostalAddress.Primary = false;
                            objPostalAddress.Rel = "http://schemas.google.com/g/2005#other";
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddress))
                            {

                                objPostalAddress.Housename = p_ContactItemObj.OtherAddress;
                            }
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCity) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressCity))
                                objPostalAddress.City = p_ContactItemObj.OtherAddressCity;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressCountry) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressCountry))
                                objPostalAddress.Country = p_ContactItemObj.OtherAddressCountry;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressPostalCode) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressPostalCode))
                                objPostalAddress.Postcode = p_ContactItemObj.OtherAddressPostalCode;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressPostOfficeBox) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressPostOfficeBox))
                                objPostalAddress.Pobox = p_ContactItemObj.OtherAddressPostOfficeBox;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressState) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressState))
                                objPostalAddress.Region = p_ContactItemObj.OtherAddressState;
                            if (!string.IsNullOrEmpty(p_ContactItemObj.OtherAddressStreet) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OtherAddressStreet))
                                objPostalAddress.Street = p_ContactItemObj.OtherAddressStreet;
                            if (objPostalAddress.Housename != null || objPostalAddress.City != null || objPostalAddress.Country != null ||
                                objPostalAddress.Postcode != null || objPostalAddress.Pobox != null || objPostalAddress.Subregion != null || objPostalAddress.Street != null)
                                conObj.PostalAddresses.Add(objPostalAddress);
                        }
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding OtherAddress  due to :- " + exp.Message);
                    }

                    #region Creates Email
                    try
                    {
                        String[] arrEmailId;
                        // Email1 uses the same 'a;b' split as distribution list members: the first
                        // part becomes the primary home address, and a second non-blank part
                        // becomes a further home address.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Email1Address) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Email1Address))
                        {
                            arrEmailId = new string[2];
                            arrEmailId = p_ContactItemObj.Email1Address.Split(new char[] { ';' });
                            if (arrEmailId.Length > 1 && !string.IsNullOrWhiteSpace(arrEmailId[0]) && !string.IsNullOrWhiteSpace(arrEmailId[1]))
                            {
                                conObj.Emails.Add(new EMail() { Primary = true,
                                                                       Rel = @"http://schemas.google.com/g/2005#home", 
                                                                       Address = arrEmailId[0]

                                });
                                conObj.Emails.Add(new EMail()
                                {
                                    Primary = false,
                                    Rel = @"http://schemas.google.com/g/2005#home",
                                    Address = arrEmailId[1]

                                });
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(arrEmailId[0]))
                                    conObj.Emails.Add(new EMail()
                                    {
                                        Primary = true,
                                        Rel = @"http://schemas.google.com/g/2005#home",
                                        Address = arrEmailId[0]

                                    });
                            }
                        }
                        // Email2 is split the same way, but both parts become non-primary work
                        // addresses.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Email2Address) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Email2Address))
                        {
                            arrEmailId = new string[2];
                            arrEmailId = p_ContactItemObj.Email2Address.Split(new char[] { ';' });
                            if (arrEmailId.Length > 1 && !string.IsNullOrWhiteSpace(arrEmailId[0]) && !string.IsNullOrWhiteSpace(arrEmailId[1]))
                            {
                                conObj.Emails.Add(new EMail() { Primary = false,
                                                                       Rel = @"http://schemas.google.com/g/2005#work", 
                                                                       Address = arrEmailId[0]

                                });
                                conObj.Emails.Add(new EMail()
                                {
                                    Primary = false,
                                    Rel = @"http://schemas.google.com/g/2005#work",
                                    Address = arrEmailId[1]

                                });
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(arrEmailId[0]))
                                    conObj.Emails.Add(new EMail()
                                    {
                                        Primary = false,
                                        Rel = @"http://schemas.google.com/g/2005#work",
                                        Address = arrEmailId[0]

                                    });
                            }
                        }
                        // Email3 is added whole, without splitting, as a non-primary home address.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Email3Address) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Email3Address))
                            conObj.Emails.Add(new EMail() { Primary = false,
                                                                   Rel = @"http://schemas.google.com/g/2005#home", 
                                                                   Address = p_ContactItemObj.Email3Address 

                            });
                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.LogError("GmailEngine", "saveContacts", "Error while adding adding Email address due to :- " + exp.Message);
                        m_objLogFile.LogError("GmailEngine", "saveContacts", exp.Message);
                        m_objLogFile.LogError("GmailEngine", "saveContacts", exp.StackTrace);
                    }
                    #endregion

                    #region UserDefinedfield
                    try
                    {
                        #region ContactAccount
                        // The ContactAccount field is built with Key and Value set by property.
                        // The other user-defined fields use the constructor, which takes the value
                        // first and the key second.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.ContactAccount) && !string.IsNullOrWhiteSpace(p_ContactItemObj.ContactAccount))
                        {
                            UserDefinedField objUserDeFi = new UserDefinedField();
                            objUserDeFi.Key = "ContactAccount";
                            objUserDeFi.Value = p_ContactItemObj.ContactAccount.ToString();
                            conObj.ContactEntry.UserDefinedFields.Add(objUserDeFi);
                        }
                        #endregion

                        // The IM address is stored with the fixed protocol text 'IMAddress' and
                        // the home rel.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.IMAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.IMAddress))
                            conObj.ContactEntry.IMs.Add(new IMAddress()
                            {
                                Primary = false,
                                Rel = @"http://schemas.google.com/g/2005#home",
                                Protocol = "IMAddress",
                                Address = p_ContactItemObj.IMAddress
                            });
                        if (!string.IsNullOrEmpty(p_ContactItemObj.InternetFreeBusyAddress) && !string.IsNullOrWhiteSpace(p_ContactItemObj.InternetFreeBusyAddress))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.InternetFreeBusyAddress, "Messaging Id"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.ManagerName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.ManagerName))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.ManagerName, "Manager Name"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.AssistantName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.AssistantName))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.AssistantName, "AssistantName"));
                        if (p_ContactItemObj.m_objCustomPropertiesHash == null)
                        {
                            p_ContactItemObj.m_objCustomPropertiesHash = new Hashtable();
                        }
                        if (p_ContactItemObj.m_objCustomPropertiesHash.Count > 0)
                        {
                            foreach (DictionaryEntry cusProp in p_ContactItemObj.m_objCustomPropertiesHash)
                            {
                                // Custom properties become user-defined fields keyed by their
                                // name, except the 'Form' key and blank values. A null value
                                // throws and ends the whole user-defined section.
                                if (!string.IsNullOrEmpty(cusProp.Value.ToString()) && !string.IsNullOrWhiteSpace(cusProp.Value.ToString()) && cusProp.Key.ToString() != "Form")
                                {
                                    UserDefinedField userDefinedField = new UserDefinedField(cusProp.Value.ToString(), cusProp.Key.ToString());

                                    conObj.ContactEntry.UserDefinedFields.Add(userDefinedField);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.WebPage) && !string.IsNullOrWhiteSpace(p_ContactItemObj.WebPage))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.WebPage, "WebSite"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.FTPSite) && !string.IsNullOrWhiteSpace(p_ContactItemObj.FTPSite))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.FTPSite, "FTPSite"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.BusinessHomePage) && !string.IsNullOrWhiteSpace(p_ContactItemObj.BusinessHomePage))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.BusinessHomePage, "BusinessHomePage"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.ComputerNetworkName) && !string.IsNullOrWhiteSpace(p_ContactItemObj.ComputerNetworkName))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.ComputerNetworkName, "ComputerNetworkName"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.CustomerID) && !string.IsNullOrWhiteSpace(p_ContactItemObj.CustomerID))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.CustomerID, "CustomerID"));
                        // Gender text '0' maps to male; every other non-empty value maps to
                        // female.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Gender.ToString()) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Gender.ToString()))
                        {
                            Google.GData.Contacts.Gender g = null;
                            if (p_ContactItemObj.Gender.ToString() == "0")
                                g = new Google.GData.Contacts.Gender("male");
                            else
                                g = new Google.GData.Contacts.Gender("female");
                            conObj.ContactEntry.AddExtension(g);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.GovernmentIDNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.GovernmentIDNumber))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.GovernmentIDNumber, "GovernmentIDNumber"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Hobby) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Hobby))
                        {
                            Google.GData.Contacts.Hobby hob = new Google.GData.Contacts.Hobby();
                            hob.Value = p_ContactItemObj.Hobby;
                            conObj.ContactEntry.Hobbies.Add(hob);
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.HTMLBody) && !string.IsNullOrWhiteSpace(p_ContactItemObj.HTMLBody))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.HTMLBody, "HTMLBody"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Language) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Language))
                        {
                            Google.GData.Contacts.Language lang = new Google.GData.Contacts.Language();
                            lang.Value = p_ContactItemObj.Language;
                            conObj.ContactEntry.Language = lang.Value;
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Location) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Location))
                        {
                            conObj.Location = p_ContactItemObj.Location;
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Body) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Body))
                        {
                            conObj.Summary = p_ContactItemObj.Body;
                        }
                        if (!string.IsNullOrEmpty(p_ContactItemObj.OrganizationalIDNumber) && !string.IsNullOrWhiteSpace(p_ContactItemObj.OrganizationalIDNumber))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.OrganizationalIDNumber, "OrganizationalIDNumber"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.PersonalHomePage) && !string.IsNullOrWhiteSpace(p_ContactItemObj.PersonalHomePage))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.PersonalHomePage, "PersonalHomePage"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.ReferredBy) && !string.IsNullOrWhiteSpace(p_ContactItemObj.ReferredBy))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.ReferredBy, "ReferredBy"));
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Spouse) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Spouse))
                            conObj.ContactEntry.UserDefinedFields.Add(new UserDefinedField(p_ContactItemObj.Spouse, "Spouse"));
                        // DateTime.MinValue means no birthday. The parts are zero-padded to the
                        // yyyy-MM-dd layout, so year 987 becomes '0987' and month 3 becomes '03'.
                        if (!string.IsNullOrEmpty(p_ContactItemObj.Birthday.ToString()) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Birthday.ToString())
                            && p_ContactItemObj.Birthday != DateTime.MinValue)
                        {
                            Google.GData.Contacts.Birthday Bday = new Google.GData.Contacts.Birthday();
                            String year = p_ContactItemObj.Birthday.Year.ToString();
                            if (year.Length < 4)
                            {
                                while (year.Length < 4)
                                {
                                    year = "0" + year;
                                }
                            }
                            String month = p_ContactItemObj.Birthday.Month.ToString();
                            if (month.Length < 2)
                            {
                                while (month.Length < 2)
                                {
                                    month = "0" + month;
                                }
                            }
                            String day = p_ContactItemObj.Birthday.Day.ToString();
                            if (day.Length < 2)
                            {
                                while (day.Length < 2)
                                {
                                    day = "0" + day;
                                }
                            }
                            Bday.When = year + "-" + month + "-" + day;
                            conObj.ContactEntry.Birthday = Bday.When;

                        }
                    }
                    catch (Exception exp)
                    {

                    }
                    #endregion
                    // Body is stored twice: as Summary above and as the entry's Atom content here.
                    if (!string.IsNullOrEmpty(p_ContactItemObj.Body) && !string.IsNullOrWhiteSpace(p_ContactItemObj.Body))
                    {
                        Google.GData.Client.AtomContent objContent = new AtomContent();
                        objContent.Content = p_ContactItemObj.Body;
                        conObj.ContactEntry.Content = objContent;
                    }

                    #region Creates Contact
                    try
                    {
                        Google.Contacts.Contact _newContact = null;
                        String contactGroupeName = "My Contacts";
                        Google.Contacts.Group group = new Google.Contacts.Group();
                        group.Title = contactGroupeName;

                        // Service-account contacts go to the impersonated user's own feed with a
                        // plain access token and get no group membership. Interactive users post
                        // to the 'default' feed and are placed in My Contacts.
                        if (isDomain)
                        {
                            // If no token can be fetched, nothing is inserted and the result stays
                            // false.
                            if (((ServiceAccountCredential)m_credential).RequestAccessTokenAsync(CancellationToken.None).Result)
                            {
                                string accessToken = ((ServiceAccountCredential)m_credential).Token.AccessToken;
                                RequestSettings rs = new RequestSettings("PrinoVex Google Writer", accessToken);
                                ContactsRequest contactRequest = new ContactsRequest(rs);
                                Uri feedUri = new Uri(ContactsQuery.CreateContactsUri(((ServiceAccountCredential)m_credential).User));
                                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(feedUri);
                                httpRequest.AllowWriteStreamBuffering = true;
                                httpRequest.SendChunked = true;

                                String groupId = null;
                                GroupMembership groupMembership = new GroupMembership();
                                try
                                {
                                    groupMembership.HRef = groupId;
                                }
                                catch
                                {

                                }

                                try
                                {
                                    // A ProtocolViolationException gets one more insert attempt
                                    // whose outcome is not recorded. Any other exception ends in
                                    // the outer catch as false.
                                    _newContact = contactRequest.Insert<Google.Contacts.Contact>(feedUri, conObj);
                                    isSuccess = true;
                                }
                                catch (ProtocolViolationException exp)
                                {
                                    HttpWebRequest httpRequest1 = (HttpWebRequest)WebRequest.Create(feedUri);
                                    httpRequest1.AllowWriteStreamBuffering = true;
                                    httpRequest1.SendChunked = true;
                                    contactRequest.Insert<Google.Contacts.Contact>(feedUri, conObj);
                                }
                                Stream imageData = null;
                                // Only attachments flagged as contact photos are sent, read from
                                // their PathName. Each failure is logged and the next attachment
                                // is tried.
                                if (p_ContactItemObj.Attachments != null && p_ContactItemObj.Attachments.Count > 0)
                                {
                                    foreach (Attachment objAttach in p_ContactItemObj.Attachments)
                                    {
                                        try
                                        {
                                            if (objAttach.AttachmentContactPhoto)
                                            {
                                                byte[] imageData1 = System.IO.File.ReadAllBytes(objAttach.PathName);
                                                string s = _newContact.Id;
                                                String url = _newContact.Id;
                                                Uri uri1 = new Uri(url);
                                                imageData = System.IO.File.OpenRead(objAttach.PathName);
                                                contactRequest.SetPhoto(_newContact, imageData);
                                                isSuccess = true;
                                                imageData.Close();
                                            }
                                        }
                                        catch (Exception exp)
                                        {
                                            m_objLogFile.LogError("GmailEngine", "saveContacts", exp.Message);
                                            m_objLogFile.LogError("GmailEngine", "saveContacts", exp.StackTrace);
                                        }
                                        finally
                                        {
                                            if (imageData != null)
                                                imageData.Close();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On the interactive path, the GData request is authorized with the
                            // user's access and refresh token.
                            parameters = new OAuth2Parameters()
                            {
                                AccessToken = ((UserCredential)m_credential).Token.AccessToken,
                                RefreshToken = ((UserCredential)m_credential).Token.RefreshToken
                            };
                            RequestSettings rs = new RequestSettings("PrinoVex Google Writer", parameters);
                            ContactsRequest contactRequest = new ContactsRequest(rs);

                            Uri feedUri = new Uri(ContactsQuery.CreateContactsUri("default"));
                            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(feedUri);
                            httpRequest.AllowWriteStreamBuffering = true;
                            httpRequest.SendChunked = true;


                            String groupId = null;
                            GroupMembership groupMembership = new GroupMembership();
                            try
                            {
                                // 'My Contacts' resolves to the system group through GetGroupId. A
                                // group with that title is created only if none is found, and any
                                // error leaves the membership empty.
                                groupId = GetGroupId(contactRequest, contactGroupeName);
                                if (groupId == null)
                                {
                                    Google.Contacts.Group obj = contactRequest.Insert<Google.Contacts.Group>(new Uri("https://www.google.com/m8/feeds/groups/default/full"), group);
                                    groupId = obj.Id;
                                    groupMembership.HRef = groupId;
                                }
                                else
                                {
                                    groupMembership.HRef = groupId;
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                conObj.GroupMembership.Add(groupMembership);
                                // Makes up to three insert attempts with no delay. Each failure is
                                // logged, and the first success stops the loop.
                                for (int i = 0; i < 3; i++)
                                {
                                    try
                                    {
                                        _newContact = contactRequest.Insert<Google.Contacts.Contact>(feedUri, conObj);
                                        isSuccess = true;
                                        break;
                                    }
                                    catch (Exception exp)
                                    {
                                        m_objLogFile.LogError("GmailEngine", "saveContacts : contactRequest.Insert() -> ", exp.Message);
                                        isSuccess = false;
                                    }
                                }
                            }
                            catch (ProtocolViolationException)
                            {
                                HttpWebRequest httpRequest1 = (HttpWebRequest)WebRequest.Create(feedUri);
                                httpRequest1.AllowWriteStreamBuffering = true;
                                httpRequest1.SendChunked = true;
                                contactRequest.Insert<Google.Contacts.Contact>(feedUri, conObj);
                            }

                            Stream imageData1 = null;
                            if (p_ContactItemObj.Attachments != null && p_ContactItemObj.Attachments.Count > 0)
                            {
                                foreach (Attachment objAttach in p_ContactItemObj.Attachments)
                                {
                                    try
                                    {
                                        if (objAttach.AttachmentContactPhoto)
                                        {
                                            string iamgePath = null;
                                            // A photo without a PathName is written from its bytes
                                            // to <assembly folder>\Temp\<guid>.jpeg, so that
                                            // folder must exist.
                                            if (objAttach.PathName != null)
                                            {
                                                iamgePath = objAttach.PathName;
                                            }
                                            else
                                            {
                                                iamgePath = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                                                iamgePath = iamgePath.Substring(0, iamgePath.LastIndexOf(@"\") + 1);
                                                iamgePath = iamgePath + @"Temp\" + Guid.NewGuid().ToString() + ".jpeg";
                                                try
                                                {
                                                    System.IO.File.WriteAllBytes(iamgePath, objAttach.AsArray);
                                                }
                                                catch (Exception exp)
                                                {
                                                    m_objLogFile.LogError("GmailEngine", "saveContacts = Create Con Image File -> ", exp.Message);
                                                }
                                            }
                                            // If every insert failed, _newContact is null and this
                                            // line throws into the per-attachment catch, so no
                                            // photo is set.
                                            string s = _newContact.Id;
                                            String url = _newContact.Id;
                                            Uri uri1 = new Uri(url);
                                            imageData1 = System.IO.File.OpenRead(iamgePath);
                                            contactRequest.SetPhoto(_newContact, imageData1);
                                            imageData1.Close();
                                            // The image file is deleted after the upload, whether
                                            // it was written above or came from the attachment's
                                            // own PathName.
                                            System.IO.File.Delete(iamgePath);
                                            isSuccess = true;
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        m_objLogFile.LogError("GmailEngine", "saveContacts", exp.Message);
                                        m_objLogFile.LogError("GmailEngine", "saveContacts", exp.StackTrace);
                                    }
                                    finally
                                    {
                                        if (imageData1 != null)
                                            imageData1.Close();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        isSuccess = false;
                        m_objLogFile.LogError("GmailEngine", "saveContacts", exp.Message);

                    }
                    #endregion
                }
                catch (Exception exp)
                {
                    m_objLogFile.LogError("GmailEngine", "saveContacts", exp.Message);
                    m_objLogFile.LogError("GmailEngine", "saveContacts", exp.StackTrace);
                }
            }
            else
            {
                return isSuccess;
            }

            return isSuccess;

        }

        /// <summary>
        /// Saves the appointment item
        /// </summary>
        /// <param name="p_AppointmentItem"></param>
        /// <param name="FolderPath"></param>
        /// <param name="folderType"></param>
        /// <returns></returns>
        private bool SaveAppointment(AppointmentItem p_AppointmentItem, String FolderPath, FolderType folderType)
        {
            // Turns an appointment into a Google Calendar event and inserts it into the calendar
            // for its source folder, creating that calendar when the folder changes. The whole
            // method runs under lockobj2. Returns false when offline or when all three insert
            // attempts fail.
            bool isSuccess = false;

            if (isInternetConnectionAvailable())
            {
                lock (lockobj2)
                {
                    Event virtualEvent = new Event();
                    try
                    {
                        if (p_AppointmentItem != null)
                        {
                            if (p_AppointmentItem.StartTimeZoneOffset != null)
                            {
                                TzTimeZone f_TimeZone = null;
                                // An offset like '+0530' becomes '+05:30' by inserting ':' at
                                // index 3. TzTimeZone maps that to a zone, and the zone's
                                // DaylightName is used as the calendar time zone.
                                string dataNeeded = p_AppointmentItem.StartTimeZoneOffset.Insert(3, ":");
                                f_TimeZone = TzTimeZone.GetTimeZoneByOffset(dataNeeded);
                                obj_calendar.TimeZone = f_TimeZone.DaylightName;
                            }
                            // A new calendar is made when none exists yet in this session, or when
                            // the folder differs from the one the current calendar was made for.
                            if (obj_addedCal == null || Folder_Path != p_AppointmentItem.FolderPath)
                            {
                                obj_calendar = new Google.Apis.Calendar.v3.Data.Calendar() { TimeZone = obj_calendar.TimeZone };
                                String FolderName = p_AppointmentItem.FolderPath.TrimEnd(new char[] { '\\' });
                                // The calendar is named after the last folder segment:
                                // '\Calendar\Team\' is trimmed to '\Calendar\Team' and gives
                                // 'Team'.
                                FolderName = FolderName.Substring(FolderName.LastIndexOf("\\") + 1);
                                obj_calendar.Summary = FolderName;
                                Google.Apis.Calendar.v3.Data.Calendar objCreateCalenadar = new Google.Apis.Calendar.v3.Data.Calendar();
                                try
                                {
                                    // If the insert fails, the error is logged and the blank
                                    // Calendar keeps a null Id. obj_addedCal then becomes null,
                                    // and the next appointment tries to create the calendar again.
                                    objCreateCalenadar = m_CalService.Calendars.Insert(obj_calendar).Execute();
                                }
                                catch (Exception exp)
                                {
                                    m_objLogFile.LogError("GmailEngine", "SaveAppointment Insert Calendar : ", exp.Message);
                                }
                                Folder_Path = p_AppointmentItem.FolderPath;
                                obj_addedCal = objCreateCalenadar.Id;
                            }
                            else
                            {
                                // For the same folder as before, the existing calendar is re-read,
                                // which replaces obj_calendar and its time zone.
                                obj_calendar = m_CalService.Calendars.Get(obj_addedCal).Execute();
                            }
                            #region IsPrivate
                            // Either the private flag or Private sensitivity makes the event
                            // private.
                            if (p_AppointmentItem.IsPrivate)
                            {
                                virtualEvent.PrivateCopy = true;
                                virtualEvent.Visibility = "private";
                            }
                            if (p_AppointmentItem.Sensitivity == (int)Sensitivity.Private)
                            {
                                virtualEvent.PrivateCopy = true;
                                virtualEvent.Visibility = "private";
                            }
                            #endregion

                            #region Reminder
                            if (p_AppointmentItem.ReminderOverrideDefault)
                            {
                                virtualEvent.Reminders = new Google.Apis.Calendar.v3.Data.Event.RemindersData();
                                virtualEvent.Reminders.UseDefault = true;
                            }
                            // ReminderSet is checked later, so it wins over
                            // ReminderOverrideDefault: a single popup reminder at
                            // ReminderMinutesBeforeStart replaces the calendar defaults.
                            if (p_AppointmentItem.ReminderSet)
                            {
                                virtualEvent.Reminders = new Google.Apis.Calendar.v3.Data.Event.RemindersData();
                                virtualEvent.Reminders.UseDefault = false;
                                virtualEvent.Reminders.Overrides = new EventReminder[] {
                                    new EventReminder() { Method = "popup", Minutes = p_AppointmentItem.ReminderMinutesBeforeStart}
                                };
                            }
                            #endregion

                            #region Start and End DateTime.
                            // This sets a timed start only. MinValue and MaxValue mean unset, and
                            // all-day events are handled further down.
                            if (p_AppointmentItem.Start != DateTime.MaxValue && p_AppointmentItem.Start != DateTime.MinValue && !p_AppointmentItem.AllDayEvent)
                            {
                                EventDateTime f_StartDateTime = new EventDateTime();
                                f_StartDateTime.DateTime = p_AppointmentItem.Start;
                                if (p_AppointmentItem.StartTimeZoneOffset != null)
                                {
                                    TzTimeZone f_TimeZone = null;
                                    string dataNeeded = p_AppointmentItem.StartTimeZoneOffset.Insert(3, ":");
                                    f_TimeZone = TzTimeZone.GetTimeZoneByOffset(dataNeeded);
                                    f_StartDateTime.TimeZone = f_TimeZone.DaylightName;
                                }
                                else
                                {
                                    TzTimeZone f_TimeZone = null;
                                    // Without an item offset, the local base offset is used,
                                    // ignoring daylight saving. For example, -5 hours gives '-'
                                    // plus '05:00', because the hh format prints the absolute
                                    // hours.
                                    string dataNeeded = (TimeZoneInfo.Local.BaseUtcOffset < TimeSpan.Zero ? "-" : "+") + TimeZoneInfo.Local.BaseUtcOffset.ToString(@"hh\:mm");
                                    f_TimeZone = TzTimeZone.GetTimeZoneByOffset(dataNeeded);
                                    f_StartDateTime.TimeZone = f_TimeZone.DaylightName;
                                }
                                virtualEvent.Start = f_StartDateTime;
                            }
                            if (p_AppointmentItem.End != DateTime.MaxValue && p_AppointmentItem.End != DateTime.MinValue && !p_AppointmentItem.AllDayEvent)
                            {
                                EventDateTime f_EndDateTime = new EventDateTime();
                                f_EndDateTime.DateTime = p_AppointmentItem.End;
                                if (p_AppointmentItem.EndTimeZoneOffset != null)
                                {
                                    TzTimeZone f_TimeZone = null;
                                    string dataNeeded = p_AppointmentItem.EndTimeZoneOffset.Insert(3, ":");
                                    f_TimeZone = TzTimeZone.GetTimeZoneByOffset(dataNeeded);
                                    f_EndDateTime.TimeZone = f_TimeZone.DaylightName;
                                }
                                else
                                {
                                    TzTimeZone f_TimeZone = null;
                                    string dataNeeded = (TimeZoneInfo.Local.BaseUtcOffset < TimeSpan.Zero ? "-" : "+") + TimeZoneInfo.Local.BaseUtcOffset.ToString(@"hh\:mm");
                                    f_TimeZone = TzTimeZone.GetTimeZoneByOffset(dataNeeded);
                                    f_EndDateTime.TimeZone = f_TimeZone.DaylightName;
                                }
                                virtualEvent.End = f_EndDateTime;
                            }
                            #endregion

                            #region Setting Body, HTMLBody, RTFBody.
                            // The plain body is used when the format is 0 and a body exists.
                            // Otherwise a non-null HTML body or format 1 wins. RTF is used only
                            // when neither applies.
                            if (p_AppointmentItem.BodyFormat == 0 && p_AppointmentItem.Body != null)
                            {
                                virtualEvent.Description = p_AppointmentItem.Body;
                            }
                            else if (p_AppointmentItem.HTMLBody != null || p_AppointmentItem.BodyFormat == 1)
                            {
                                virtualEvent.Description = p_AppointmentItem.HTMLBody;
                            }
                            else if (p_AppointmentItem.RTFBody != null || p_AppointmentItem.BodyFormat == 2)
                            {
                                virtualEvent.Description = virtualEvent.Description + p_AppointmentItem.RTFBody;
                            }
                            #endregion

                            #region Appointment Participants as attendees
                            // To, CC and BCC recipients all become attendees. Each one is kept
                            // only if it passes IsValidEmail after cleanup.
                            List<EventAttendee> f_Attendees = new List<EventAttendee>();
                            if (!string.IsNullOrEmpty(p_AppointmentItem.To) && !string.IsNullOrWhiteSpace(p_AppointmentItem.To))
                            {
                                foreach (string s in p_AppointmentItem.To.Split(new char[] { ';' }))
                                {
                                    EventAttendee eventAttendee;
                                    String emailId = s;
                                    string tempEmailId = emailId;

                                    if (s.Contains("CN="))
                                    {
                                        string ss = s.Substring(s.IndexOf("O=") + 2);
                                        ss = ss.Substring(ss.IndexOf("@") + 1);

                                        string name = s.Substring(0, s.IndexOf("/O="));
                                        name = name.Substring(name.IndexOf("=") + 1);
                                        tempEmailId = name + "@" + ss;
                                    }
                                    if (tempEmailId.Contains(" "))
                                    {
                                        tempEmailId = tempEmailId.Replace(" ", "");
                                    }
                                    if (tempEmailId.Contains("("))
                                    {
                                        tempEmailId = tempEmailId.Substring(tempEmailId.IndexOf("(") + 1);
                                        if (tempEmailId.Contains(")"))
                                        {
                                            tempEmailId = tempEmailId.Substring(0, tempEmailId.LastIndexOf(")"));
                                        }
                                    }
                                    if (IsValidEmail(tempEmailId))
                                    {
                                        eventAttendee = new EventAttendee() { Email = tempEmailId };
                                        f_Attendees.Add(eventAttendee);
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(p_AppointmentItem.CC) && !string.IsNullOrWhiteSpace(p_AppointmentItem.CC))
                            {
                                // CC entries go through the same X.500, space and bracket cleanup
                                // as To.
                                foreach (string s in p_AppointmentItem.CC.Split(new char[] { ';' }))
                                {
                                    EventAttendee eventAttendee;
                                    String emailId = s;
                                    string tempEmailId = emailId;
                                    if (s.Contains("CN="))
                                    {
                                        string ss = s.Substring(s.IndexOf("O=") + 2);
                                        ss = ss.Substring(ss.IndexOf("@") + 1);
                                        string name = s.Substring(0, s.IndexOf("/O="));
                                        name = name.Substring(name.IndexOf("=") + 1);
                                        tempEmailId = name + "@" + ss;
                                    }
                                    if (tempEmailId.Contains(" "))
                                    {
                                        tempEmailId = tempEmailId.Replace(" ", "");
                                    }
                                    if (tempEmailId.Contains("("))
                                    {
                                        tempEmailId = tempEmailId.Substring(tempEmailId.IndexOf("(") + 1);
                                        if (tempEmailId.Contains(")"))
                                        {
                                            tempEmailId = tempEmailId.Substring(0, tempEmailId.LastIndexOf(")"));
                                        }
                                    }
                                    if (IsValidEmail(tempEmailId))
                                    {
                                        eventAttendee = new EventAttendee() { Email = tempEmailId };
                                        f_Attendees.Add(eventAttendee);
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(p_AppointmentItem.BCC) && !string.IsNullOrWhiteSpace(p_AppointmentItem.BCC))
                            {
                                // BCC entries are cleaned the same way and also become visible
                                // attendees of the event.
                                foreach (string s in p_AppointmentItem.BCC.Split(new char[] { ';' }))
                                {
                                    EventAttendee eventAttendee;
                                    String emailId = s;
                                    string tempEmailId = emailId;
                                    if (s.Contains("CN="))
                                    {
                                        string ss = s.Substring(s.IndexOf("O=") + 2);
                                        ss = ss.Substring(ss.IndexOf("@") + 1);
                                        string name = s.Substring(0, s.IndexOf("/O="));
                                        name = name.Substring(name.IndexOf("=") + 1);
                                        tempEmailId = name + "@" + ss;
                                    }
                                    if (tempEmailId.Contains(" "))
                                    {
                                        tempEmailId = tempEmailId.Replace(" ", "");
                                    }
                                    if (tempEmailId.Contains("("))
                                    {
                                        tempEmailId = tempEmailId.Substring(tempEmailId.IndexOf("(") + 1);
                                        if (tempEmailId.Contains(")"))
                                        {
                                            tempEmailId = tempEmailId.Substring(0, tempEmailId.LastIndexOf(")"));
                                        }
                                    }
                                    if (IsValidEmail(tempEmailId))
                                    {
                                        eventAttendee = new EventAttendee() { Email = tempEmailId };
                                        f_Attendees.Add(eventAttendee);
                                    }
                                }
                            }
                            // Attendees are set only when at least one address survived the
                            // cleanup.
                            if (f_Attendees.Count > 0)
                            {
                                virtualEvent.Attendees = f_Attendees;
                            }
                            #endregion

                            #region Appointment Color
                            // A non-zero ApptColor is passed through as the text of the Google
                            // color id.
                            if (p_AppointmentItem.ApptColor != 0)
                            {
                                virtualEvent.ColorId = p_AppointmentItem.ApptColor.ToString();
                            }
                            #endregion

                            #region Set Location
                            if (!string.IsNullOrEmpty(p_AppointmentItem.Location) && !string.IsNullOrWhiteSpace(p_AppointmentItem.Location))
                            {
                                virtualEvent.Location = p_AppointmentItem.Location;
                            }
                            #endregion

                            #region Set Organizer
                            if (!string.IsNullOrEmpty(p_AppointmentItem.Organizer) && !string.IsNullOrWhiteSpace(p_AppointmentItem.Organizer))
                            {
                                // An organizer without '@' is not sent.
                                if (p_AppointmentItem.Organizer.Contains("@"))
                                {
                                    virtualEvent.Organizer = new Google.Apis.Calendar.v3.Data.Event.OrganizerData();
                                    virtualEvent.Organizer.Email = p_AppointmentItem.Organizer;
                                }
                            }
                            #endregion

                            #region Subject
                            if (!string.IsNullOrEmpty(p_AppointmentItem.Subject) && !string.IsNullOrWhiteSpace(p_AppointmentItem.Subject))
                            {
                                virtualEvent.Summary = p_AppointmentItem.Subject;
                            }
                            #endregion

                            #region AllDayEvent
                            // All-day events replace start and end with date-only yyyy-MM-dd
                            // values and also set OriginalStartTime to the start date.
                            if (p_AppointmentItem.AllDayEvent)
                            {
                                EventDateTime f_StartTime = new EventDateTime();
                                f_StartTime.Date = p_AppointmentItem.Start.ToString("yyyy-MM-dd");
                                EventDateTime f_EndTime = new EventDateTime();
                                f_EndTime.Date = p_AppointmentItem.End.ToString("yyyy-MM-dd");
                                virtualEvent.Start = f_StartTime;
                                virtualEvent.End = f_EndTime;
                                virtualEvent.OriginalStartTime = f_StartTime;
                            }
                            #endregion

                            #region Recurrence calendar event
                            String recurrences = null;
                            // Daily, weekly, monthly and yearly patterns become one recurrence
                            // rule built by CreateRecurrence. Any other pattern leaves the event
                            // non-recurring.
                            if (p_AppointmentItem.RecurrenceObject != null)
                            {
                                switch (p_AppointmentItem.RecurrenceObject.RecurrencePattern)
                                {
                                    case RecType.OL_DAILY:
                                        recurrences = new CreateRecurrence().CreateDailyRecurrence(p_AppointmentItem);
                                        virtualEvent.Recurrence = new[] { recurrences };
                                        break;

                                    case RecType.OL_MONTHLY:
                                        recurrences = new CreateRecurrence().CreateMonthlyRecurrence(p_AppointmentItem);
                                        virtualEvent.Recurrence = new[] { recurrences };
                                        break;

                                    case RecType.OL_WEEKLY:
                                        recurrences = new CreateRecurrence().CreateWeeklyRecurrence(p_AppointmentItem);
                                        virtualEvent.Recurrence = new[] { recurrences };
                                        break;

                                    case RecType.OL_YEARLY:
                                        recurrences = new CreateRecurrence().CreateYearlyRecurrence(p_AppointmentItem);
                                        virtualEvent.Recurrence = new[] { recurrences };
                                        break;
                                }
                            }
                            #endregion

                            #region Attachment
                            if (p_AppointmentItem.Attachments != null)
                            {
                                if (p_AppointmentItem.Attachments.Count > 0)
                                {
                                    List<EventAttachment> f_Attach = new List<EventAttachment>();
                                    foreach (Attachment attach in p_AppointmentItem.Attachments)
                                    {
                                        File f_CalAttachFile = new File();
                                        // An attachment without a PathName is written from its
                                        // bytes into <assembly folder>\Temp\ under its display
                                        // name, and then uploaded to Drive.
                                        if (attach.PathName == null)
                                        {
                                            try
                                            {
                                                string filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                                                filePath = Path.GetDirectoryName(filePath);
                                                filePath += "\\Temp\\";
                                                string tempFolder = Path.GetFullPath(filePath);
                                                filePath += attach.DisplayName;
                                                // The extension is appended when the display name
                                                // has none: 'report' with '.pdf', 'report.' with
                                                // '.pdf', and 'report' with 'pdf' all give
                                                // 'report.pdf'.
                                                if (!Path.HasExtension(filePath))
                                                {
                                                    if (attach.Extension.StartsWith(".") && filePath.EndsWith("."))
                                                    {
                                                        filePath = filePath.TrimEnd(new char[] { '.' });
                                                    }
                                                    else if (!attach.Extension.StartsWith(".") && !filePath.EndsWith("."))
                                                    {
                                                        filePath = filePath + ".";
                                                    }
                                                    filePath += attach.Extension;
                                                }
                                                // Resolving the full path catches display names such
                                                // as '..\x.txt' that would land outside Temp. Those
                                                // throw and are logged, and the attachment is
                                                // skipped because its PathName stays null.
                                                if (!Path.GetFullPath(filePath).StartsWith(tempFolder, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    throw new UnauthorizedAccessException("Attachment path is outside the temp folder: " + attach.DisplayName);
                                                }
                                                // An .msg attachment is rebuilt from its embedded
                                                // message as an MSG file and uploaded right here.
                                                // PathName stays null, so the upload further down
                                                // does not repeat it.
                                                if (Path.GetExtension(filePath) == ".msg")
                                                {
                                                    bool isEMLConverted = false;
                                                    if (attach.EmbeddedMessage != null)
                                                        isEMLConverted = saveEmailToMSG((Mail)attach.EmbeddedMessage, filePath);
                                                    EventAttachment file = CreateAttachmentToDrive(filePath);
                                                    if (file != null)
                                                        f_Attach.Add(file);
                                                }
                                                else
                                                {
                                                    FileStream fileStream = System.IO.File.Create(filePath);
                                                    fileStream.Write(attach.AsArray, 0, attach.AsArray.Length);
                                                    fileStream.Close();
                                                    // The item's PathName is set to the written file so
                                                    // that the shared upload step below picks it up.
                                                    attach.PathName = filePath;
                                                }
                                            }
                                            catch (Exception exp)
                                            {
                                                m_objLogFile.LogError("GmailEngine", "SaveAppointment  Attach File Creation -> ", exp.Message);
                                            }
                                        }
                                        if (System.IO.File.Exists(attach.PathName))
                                        {
                                            EventAttachment file = CreateAttachmentToDrive(attach.PathName);
                                            if (file != null)
                                                f_Attach.Add(file);
                                        }
                                    }
                                    virtualEvent.Attachments = f_Attach;
                                }
                            }
                            #endregion

                            // When the calendar client is missing, SaveAppointment builds its own
                            // parameters, setting the class on the appointment item itself.
                            if (m_CalService == null)
                            {
                                CreateParams p_objParams = new CreateParams();
                                p_objParams.objGenericMsgItem = p_AppointmentItem;
                                p_objParams.objGenericMsgItem.m_objIPMClassType = IPMClassType.IPM_CLASS_APPOINTMENT;
                                createService(p_objParams);
                            }
                            m_CalService.Events.Insert(virtualEvent, obj_addedCal).SupportsAttachments = true;
                            // SupportsAttachments must be set for the Calendar API to store the
                            // Drive attachments on the event.
                            var obj_request = m_CalService.Events.Insert(virtualEvent, obj_addedCal);
                            obj_request.SupportsAttachments = true;
                            // Makes up to three tries of the same insert; each failure is logged
                            // together with the subject.
                            for (int i = 0; i < 3; i++)
                            {
                                try
                                {
                                    var event_result = obj_request.Execute();
                                    String appointmentId = event_result.Id;
                                    isSuccess = true;
                                    break;
                                }
                                catch (Exception exp)
                                {
                                    m_objLogFile.LogError("GmailEngine", "SaveAppointment : obj_request.Execute() -> " + p_AppointmentItem.Subject, exp.Message);
                                    isSuccess = false;
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {

                        m_objLogFile.LogError("GmailEngine", "SaveAppointment", exp.Message);
                        m_objLogFile.LogError("GmailEngine", "SaveAppointment", exp.StackTrace);
                    }
                }
            }
            else
            {
                return isSuccess;
            }
            return isSuccess;
        }

        private bool IsValidEmail(string p_emailId)
        {
            try
            {
                System.Net.Mail.MailAddress mAddress = new System.Net.Mail.MailAddress(p_emailId);
                return mAddress.Address == p_emailId;
            }
            catch
            {
                return false;
            }
        }
    }
}
