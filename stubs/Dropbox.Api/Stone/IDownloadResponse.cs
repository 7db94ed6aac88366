// Stand-in for Dropbox's SDK and service (see README.md).
using System;
using System.Threading.Tasks;

namespace Dropbox.Api.Stone
{
    public interface IDownloadResponse<TResponse> : IDisposable
    {
        Task<byte[]> GetContentAsByteArrayAsync();
    }
}
