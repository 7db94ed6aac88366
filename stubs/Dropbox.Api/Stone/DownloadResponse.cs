// Stand-in for Dropbox's SDK and service (see README.md): downloaded content held in memory.
using System.Threading.Tasks;

namespace Dropbox.Api.Stone
{
    internal class DownloadResponse<TResponse> : IDownloadResponse<TResponse>
    {
        private readonly byte[] m_byContent;

        internal DownloadResponse(byte[] byContent)
        {
            m_byContent = byContent;
        }

        public Task<byte[]> GetContentAsByteArrayAsync()
        {
            return Task.FromResult(m_byContent);
        }

        public void Dispose()
        {
        }
    }
}
