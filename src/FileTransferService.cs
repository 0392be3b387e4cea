/*
 * Moves files between a client and the service host's file system over WCF: a client can check
 * that a path exists, delete it, read it back as a stream, or write a stream to it. Each method
 * copies the request's FileName into its response and reports the outcome in ExceptionMessage,
 * which is empty on success and otherwise holds a message. Exceptions inside each try block are
 * caught and returned that way, so callers must check that field rather than expect a fault.
 */
using System;
using PELTANIX.VUE.DeploymentManager.Entities;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using System.ServiceModel.Activation;

namespace PELTANIX.VUE.DeploymentManager.Service
{
    /// <summary>
    /// File Transfer Service
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class FileTransferService : IFileTransferService
    {

        /// <summary>
        /// Checks whether file exist or not.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DownloadResponse IsDownloadFileExists(DownloadRequest request)
        {
            DownloadResponse downloadResponse = new DownloadResponse();
            try
            {
                downloadResponse.FileName = request.FileName;
                // The path is resolved on the service host, and a relative name is taken from the
                // host process's current directory; a null or invalid name makes FileInfo throw,
                // and the catch turns that into a message.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(request.FileName);
                if (!fileInfo.Exists)
                {
                    downloadResponse.ExceptionMessage = "Specified file " + request.FileName + " is not found.         ";
                }
                else
                {
                    downloadResponse.ExceptionMessage = string.Empty;
                }
                return downloadResponse;
            }
            catch (Exception e)
            {
                downloadResponse.ExceptionMessage = e.Message + "         ";
                return downloadResponse;
            }
        }

        /// <summary>
        /// Deletes the file if it exist
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DeleteResponse DeleteFile(DeleteRequest request)
        {
            DeleteResponse deleteResponse = new DeleteResponse();
            try
            {
                deleteResponse.FileName = request.FileName;
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(request.FileName);
                // Existence is checked first because FileInfo.Delete does not throw for a missing
                // file; without the check, a missing file would be reported as a success.
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                    deleteResponse.ExceptionMessage = string.Empty;
                }
                else
                {
                    deleteResponse.ExceptionMessage = "Specified file " + request.FileName + " is not found.         ";
                }
                return deleteResponse;
            }
            catch (Exception e)
            {
                deleteResponse.ExceptionMessage = e.Message + "         ";
                return deleteResponse;
            }
        }

        /// <summary>
        /// Downloads the file if it exists
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public RemoteFileInfo DownloadFile(DownloadRequest request)
        {
            RemoteFileInfo remoteFileInfo = new RemoteFileInfo();

            try
            {
                remoteFileInfo.FileName = request.FileName;
                // Opened for reading and handed to the response without being closed here, because
                // the caller reads the bytes after this method returns; if the file cannot be
                // opened, FileByteStream is not assigned and only the message is set.
                System.IO.FileStream fileStream = new System.IO.FileStream(request.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                remoteFileInfo.ExceptionMessage = string.Empty;
                remoteFileInfo.FileByteStream = fileStream;
                return remoteFileInfo;
            }
            catch (Exception e)
            {
                remoteFileInfo.ExceptionMessage = e.Message + "         ";
                return remoteFileInfo;
            }
        }

        /// <summary>
        /// Create the new file with transferred information
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UploadResponse UploadFile(RemoteFileInfo request)
        {
            UploadResponse response = new UploadResponse();
            try
            {
                response.FileName = request.FileName;
                System.IO.Stream sourceStream = request.FileByteStream;
                // FileMode.Create replaces any existing file at that path, and FileShare.None
                // keeps other handles off the file until the copy ends.
                using (System.IO.FileStream fileStream = new System.IO.FileStream(request.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    // Copies in 65000-byte chunks until Read returns 0. For example, a 150000-byte
                    // upload is written as 65000, 65000 and 20000 bytes when each Read fills as
                    // much of the buffer as it can; a shorter Read only adds iterations.
                    const int chunkSize = 65000;
                    byte[] buffer = new byte[chunkSize];
                    int bytesRead = 0;
                    while ((bytesRead = sourceStream.Read(buffer, 0, chunkSize)) > 0)
                    {
                        fileStream.Write(buffer, 0, bytesRead);
                    }
                    fileStream.Close();
                    // The source stream is not covered by the using block, so it is closed
                    // explicitly once the copy is finished.
                    sourceStream.Close();
                }
                response.ExceptionMessage = string.Empty;
                return response;
            }
            catch (Exception e)
            {
                response.ExceptionMessage = e.Message + "         ";
                return response;
            }
        }
    }
}
