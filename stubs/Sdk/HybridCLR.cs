// Stand-in for the HybridCLR hot-update runtime API (not the real library): AOT metadata loading only reports a result.
namespace HybridCLR
{
    public enum HomologousImageMode { Consistent, SuperSet }
    public enum LoadImageErrorCode { OK, BAD_IMAGE }

    public static class RuntimeApi
    {
        public static LoadImageErrorCode LoadMetadataForAOTAssembly(byte[] dllBytes, HomologousImageMode mode)
            => dllBytes == null || dllBytes.Length == 0 ? LoadImageErrorCode.BAD_IMAGE : LoadImageErrorCode.OK;
    }
}
