/*
 * Holds a file's contents as a byte array that can be set from a caller's array, read from disk or
 * written back to disk. Arrays given to the constructor or the Bytes setter are copied into a new
 * array, while the getter hands out the internal array itself. LoadFile and SaveFile report
 * failure by returning false and tracing the exception rather than throwing.
 */
using CloudStorage.Common.Diagnostics;
using System;
using System.IO;

namespace CloudStorage.Common.FileSystem
{
    public class CloudFile
    {
        protected Byte[] m_byBytes;
        public Byte[] Bytes
        {
            get { return m_byBytes; }
            set
            {
                // A null value is ignored, leaving the previous bytes in place rather than
                // clearing them.
                if (value != null)
                {
                    m_byBytes = new Byte[value.Length];
                    System.Buffer.BlockCopy(value, 0, m_byBytes, 0, value.Length);
                }
            }
        }

        public int Length
        {
            get
            {
                // Reports 0 when nothing has been loaded, so callers need not null-check Bytes
                // first.
                if (m_byBytes == null)
                {
                    return 0;
                }
                return m_byBytes.Length;
            }
        }

        public CloudFile()
        {
            Logger.Trace("[CloudFile:CloudFile:1]");
        }

        /// <summary>
        /// A null array is accepted and leaves the file empty, with Length 0.
        /// </summary>
        public CloudFile(Byte[] byBytes)
            : this()
        {
            Logger.Trace("[CloudFile:CloudFile:2]");
            if (byBytes != null)
            {
                m_byBytes = new Byte[byBytes.Length];
                System.Buffer.BlockCopy(byBytes, 0, m_byBytes, 0, byBytes.Length);
            }
            Logger.Trace("[CloudFile:CloudFile:2] m_byBytes.Length=" + (m_byBytes != null ? m_byBytes.Length.ToString() : "NULL"));
        }

        /// <summary>
        /// A failed load is not surfaced here; check Length afterwards, or call LoadFile directly
        /// to get its result.
        /// </summary>
        public CloudFile(String sAbsoluteFileName)
            : this()
        {
            Logger.Trace("[CloudFile:CloudFile:3]");
            LoadFile(sAbsoluteFileName);
        }

        public bool LoadFile(System.String sAbsoluteFileName)
        {
            bool bSuccess = false;
            Logger.Trace("[CloudFile:LoadFile]");
            // A null path returns false without touching the current bytes.
            if (sAbsoluteFileName != null)
            {
                try
                {
                    // The field is assigned only if ReadAllBytes returns, so a failed read keeps
                    // whatever bytes were held before.
                    m_byBytes = System.IO.File.ReadAllBytes(sAbsoluteFileName);
                    bSuccess = true;
                }
                catch (System.Exception E)
                {
                    Logger.Trace("[CloudFile:LoadFile] EXCEPTION E=" + E.ToString());
                }
            }
            if (m_byBytes != null)
            {
                Logger.Trace("[CloudFile:LoadFile] m_byBytes.Length=" + m_byBytes.Length);
            }
            return bSuccess;
        }

        /// <summary>
        /// Overwrites or creates the file. With no bytes loaded, the file is left untouched and
        /// the result is false.
        /// </summary>
        public bool SaveFile(String sAbsoluteFileName)
        {
            bool bSuccess = false;
            Logger.Trace("[CloudFile:SaveFile]");
            if (sAbsoluteFileName != null)
            {
                try
                {
                    // Checked before the stream is opened because FileMode.Create truncates an
                    // existing file; throwing inside the try sends this case through the same
                    // trace-and-return-false path as I/O errors.
                    if (m_byBytes == null)
                    {
                        throw new InvalidOperationException("No bytes loaded");
                    }
                    using FileStream fs = new FileStream(sAbsoluteFileName, FileMode.Create, System.IO.FileAccess.Write);
                    fs.Write(m_byBytes, 0, m_byBytes.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                    bSuccess = true;
                }
                catch (System.Exception E)
                {
                    Logger.Trace("[CloudFile:SaveFile] EXCEPTION E=" + E.ToString());
                }
            }
            if (m_byBytes != null)
            {
                Logger.Trace("[CloudFile:SaveFile] m_byBytes.Length=" + m_byBytes.Length);
            }
            return bSuccess;
        }
    }
}
