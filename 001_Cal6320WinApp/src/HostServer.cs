/*
 * Holds the connection settings for one host: its IP address, upload and download directory paths,
 * and separate FTP and PPP login pairs. All of these are plain get/set properties with no checks.
 * The nested Login class holds a user name and password, and the nested XMLConfig class pairs a
 * SendReport integer with a directory path.
 */
using System.Xml.XPath;

using log4net;

namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for HostServer.
	/// </summary>
	public class HostServer
	{
        private string myIPAddress;
        private string myUploadDirPath;
        private string myDownloadDirPath;

        /// <summary>
        /// Both login holders are created in the constructor, so they are non-null unless a setter
        /// replaces them.
        /// </summary>
        private Login myFTPLoginInfo;
        private Login myPPPLoginInfo;

        public string IPAddress
        {
            get
            {
                return myIPAddress;
            }
            set
            {
                myIPAddress = value;
            }
        }


        public string UploadDirPath
        {
            get
            {
                return myUploadDirPath;
            }
            set
            {
                myUploadDirPath = value;
            }
        }


        public string DownloadDirPath
        {
            get
            {
                return myDownloadDirPath;
            }
            set
            {
                myDownloadDirPath = value;
            }
        }


        public Login FTPLoginInfo
        {
            get
            {
                return myFTPLoginInfo;
            }
            set
            {
                myFTPLoginInfo = value;
            }
        }

        public Login PPPLoginInfo
        {
            get
            {
                return myPPPLoginInfo;
            }
            set
            {
                myPPPLoginInfo = value;
            }
        }


        /// <summary>
        /// Only the two Login objects are created here; the address and directory paths stay null
        /// until they are set.
        /// </summary>
        public HostServer()
        {
            myFTPLoginInfo = new Login();
            myPPPLoginInfo = new Login();
        }

        /// <summary>
        /// Facilitates parsing username and password for a given host
        /// </summary>
        public class Login
        {
            /// <summary>
            /// Login stores the user name and password exactly as given; no parsing or validation
            /// happens in this class.
            /// </summary>
            private string myUserName;
            private string myPassword;

            public string UserName
            {
                get
                {
                    return myUserName;
                }
                set
                {
                    myUserName = value;
                }
            }

            public string Password
            {
                get
                {
                    return myPassword;
                }
                set
                {
                    myPassword = value;
                }
            }
        }


        /// <summary>
        /// Structure containing report callback action details for TPI
        /// </summary>
        public class XMLConfig
        {
            /// <summary>
            /// Stored as an int with no range check, so the setter accepts any value.
            /// </summary>
            private int mySendReport;
            private string myDirPath;

            public int SendReport
            {
                get
                {
                    return mySendReport;
                }
                set
                {
                    mySendReport = value;
                }
            }

            public string DirPath
            {
                get
                {
                    return myDirPath;
                }
                set
                {
                    myDirPath = value;
                }
            }
        }
    }
}
