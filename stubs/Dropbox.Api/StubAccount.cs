// Stand-in for Dropbox's SDK and service (see README.md): one account of the service, its
// details in <root>/<token>.account and its Dropbox in the folder <root>/<token>/, where the
// root is DROPBOX_STUB_ROOT, or a folder in the temp directory where that is unset.
using System;
using System.Collections.Generic;
using System.IO;

using Dropbox.Api.Files;

namespace Dropbox.Api
{
    internal class StubAccount
    {
        private readonly string m_sAccountFile;
        private readonly string m_sFolder;

        internal StubAccount(string sToken)
        {
            string sRoot = Environment.GetEnvironmentVariable("DROPBOX_STUB_ROOT");
            if (string.IsNullOrEmpty(sRoot))
            {
                sRoot = Path.Combine(Path.GetTempPath(), "DropboxStub");
            }
            m_sAccountFile = Path.Combine(sRoot, sToken + ".account");
            m_sFolder = Path.Combine(sRoot, sToken);
        }

        /// <summary>
        /// The account file's Key=Value lines; a token with no account file is refused.
        /// </summary>
        internal Dictionary<string, string> ReadAccount()
        {
            CheckToken();
            Dictionary<string, string> cValues = new Dictionary<string, string>();
            foreach (string sLine in File.ReadAllLines(m_sAccountFile))
            {
                int iEquals = sLine.IndexOf('=');
                if (iEquals > 0)
                {
                    cValues[sLine.Substring(0, iEquals).Trim()] = sLine.Substring(iEquals + 1).Trim();
                }
            }
            return cValues;
        }

        /// <summary>
        /// The local file or folder of a Dropbox path ("" is the root, others start with '/').
        /// </summary>
        internal string LocalPath(string sPath)
        {
            CheckToken();
            return Path.Combine(m_sFolder, sPath.TrimStart('/'));
        }

        private void CheckToken()
        {
            if (!File.Exists(m_sAccountFile))
            {
                throw new UnauthorizedAccessException("invalid_access_token");
            }
        }

        internal string ExistingFile(string sPath)
        {
            string sFile = LocalPath(sPath);
            if (!File.Exists(sFile))
            {
                throw new FileNotFoundException("path/not_found/", sPath);
            }
            return sFile;
        }

        internal Metadata Describe(string sLocalPath)
        {
            Metadata oMetadata;
            if (Directory.Exists(sLocalPath))
            {
                oMetadata = new FolderMetadata();
            }
            else
            {
                oMetadata = new FileMetadata { Size = (ulong)new FileInfo(sLocalPath).Length };
            }
            oMetadata.Name = Path.GetFileName(sLocalPath);
            oMetadata.PathDisplay = "/" + Path.GetRelativePath(m_sFolder, sLocalPath).Replace(Path.DirectorySeparatorChar, '/');
            return oMetadata;
        }
    }
}
