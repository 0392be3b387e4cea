using System;
using System.IO;
using System.ServiceModel;

namespace PELTANIX.VUE.DeploymentManager.Service.Contracts
{
    /// <summary>
    /// Asks for a file by its name
    /// </summary>
    [MessageContract]
    public class DownloadRequest
    {
        [MessageBodyMember]
        public string FileName { get; set; }
    }

    /// <summary>
    /// Asks to delete a file by its name
    /// </summary>
    [MessageContract]
    public class DeleteRequest
    {
        [MessageBodyMember]
        public string FileName { get; set; }
    }

    /// <summary>
    /// Tells whether a file exists: an empty ExceptionMessage where it does
    /// </summary>
    [MessageContract]
    public class DownloadResponse
    {
        [MessageBodyMember]
        public string FileName { get; set; }

        [MessageBodyMember]
        public string ExceptionMessage { get; set; }
    }

    /// <summary>
    /// Tells whether a file was deleted: an empty ExceptionMessage where it was
    /// </summary>
    [MessageContract]
    public class DeleteResponse
    {
        [MessageBodyMember]
        public string FileName { get; set; }

        [MessageBodyMember]
        public string ExceptionMessage { get; set; }
    }

    /// <summary>
    /// Tells whether an uploaded file was written: an empty ExceptionMessage where it was
    /// </summary>
    [MessageContract]
    public class UploadResponse
    {
        [MessageBodyMember]
        public string FileName { get; set; }

        [MessageBodyMember]
        public string ExceptionMessage { get; set; }
    }

    /// <summary>
    /// A file on its way up or down: name and message in the headers, its bytes streamed in the body
    /// </summary>
    [MessageContract]
    public class RemoteFileInfo : IDisposable
    {
        [MessageHeader(MustUnderstand = true)]
        public string FileName { get; set; }

        [MessageHeader(MustUnderstand = true)]
        public string ExceptionMessage { get; set; }

        [MessageBodyMember]
        public Stream FileByteStream { get; set; }

        /// <summary>
        /// Closes the stream
        /// </summary>
        public void Dispose()
        {
            if (FileByteStream != null)
            {
                FileByteStream.Close();
                FileByteStream = null;
            }
        }
    }
}
