using System.ServiceModel;

namespace PELTANIX.VUE.DeploymentManager.Service.Contracts
{
    /// <summary>
    /// File Transfer Service contract: streamed upload and download of files, with checks and deletes
    /// </summary>
    [ServiceContract]
    public interface IFileTransferService
    {
        [OperationContract]
        DownloadResponse IsDownloadFileExists(DownloadRequest request);

        [OperationContract]
        DeleteResponse DeleteFile(DeleteRequest request);

        [OperationContract]
        RemoteFileInfo DownloadFile(DownloadRequest request);

        [OperationContract]
        UploadResponse UploadFile(RemoteFileInfo request);
    }
}
