using System;

using CloudStorage.Common.FileSystem;

namespace CloudStorage.Dropbox.StorageProvider
{
    /// <summary>
    /// Plain settings holder for one storage session; no setter validates, so every property may
    /// stay null until the caller assigns it, and Date stays DateTime.MinValue if never set.
    /// </summary>
    public class DropNetInitializer
    {
        private string m_sCompanyID;
        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        /// <value>The company identifier.</value>
        public string CompanyID
        {
            get { return m_sCompanyID; }
            set { m_sCompanyID = value; }
        }

        private string m_sSessionID;
        /// <summary>
        /// Gets or sets the session identifier.
        /// </summary>
        /// <value>The session identifier.</value>
        public string SessionID
        {
            get { return m_sSessionID; }
            set { m_sSessionID = value; }
        }

        private string m_sMasterJobID;
        /// <summary>
        /// Gets or sets the master job identifier.
        /// </summary>
        /// <value>The master job identifier.</value>
        public string MasterJobID
        {
            get { return m_sMasterJobID; }
            set { m_sMasterJobID = value; }
        }

        private string m_sJobID;


        /// <summary>
        /// Gets or sets the job identifier.
        /// </summary>
        /// <value>The job identifier.</value>
        public string JobID
        {
            get { return m_sJobID; }
            set { m_sJobID = value; }
        }

        /// <summary>
        /// A value type, so unlike the string settings it can never be null.
        /// </summary>
        private System.DateTime m_dDate;
        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public System.DateTime Date
        {
            get { return m_dDate; }
            set { m_dDate = value; }
        }

        private string m_sSequence;
        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        /// <value>The sequence.</value>
        public string Sequence
        {
            get { return m_sSequence; }
            set { m_sSequence = value; }
        }

        private string m_sAbbreviation;
        /// <summary>
        /// Gets or sets the abbreviation.
        /// </summary>
        /// <value>The abbreviation.</value>
        public string Abbreviation
        {
            get { return m_sAbbreviation; }
            set { m_sAbbreviation = value; }
        }
        /// <summary>
        /// Gets or sets the violation identifier.
        /// </summary>
        /// <value>The violation identifier.</value>
        public string ViolationID
        {
            // The backing field is declared after this property; order of declaration has no
            // effect on behaviour here.
            get { return m_sViolationID; }
            set { m_sViolationID = value; }
        }

        private string m_sViolationID;
    

        /// <summary>
        /// Gets or sets the temporary identifier.
        /// </summary>
        /// <value>The temporary identifier.</value>
        public string TemporaryID
        {
            get { return m_sTemporaryID; }
            set { m_sTemporaryID = value; }
        }

        private string m_sTemporaryID;

        /// <summary>
        /// Unassigned, this holds the enum's zero value, which may not match any named member, so
        /// callers that depend on the file type should set it explicitly.
        /// </summary>
        private CloudStorage.Common.FileSystem.CloudFileName.CloudFileNameTypeEnum m_eFileType;
        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public CloudStorage.Common.FileSystem.CloudFileName.CloudFileNameTypeEnum FileType
        {
            get { return m_eFileType; }
            set { m_eFileType = value; }
        }

        /// <summary>
        /// The user token and secret are the user credentials for the session; they are kept as
        /// plain strings and any consumer reading them gets exactly what was assigned.
        /// </summary>
        private string m_sUserToken;
        /// <summary>
        /// Gets or sets the user token.
        /// </summary>
        /// <value>The user token.</value>
        public string UserToken
        {
            get { return m_sUserToken; }
            set { m_sUserToken = value; }
        }

        private string m_sUserSecret;
        public string UserSecret
        {
            get { return m_sUserSecret; }
            set { m_sUserSecret = value; }
        }

        /// <summary>
        /// Stored as given with no check against a known set of values.
        /// </summary>
        private string m_sScheme;
        public string Scheme
        {
            get { return m_sScheme; }
            set { m_sScheme = value; }
        }
    }
}
