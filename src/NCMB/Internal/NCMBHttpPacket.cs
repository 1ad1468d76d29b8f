using System;

namespace NCMB.Internal
{
    /// <summary>
    /// GET is pinned to 0 and the rest follow in order (POST 1, PUT 2, DELETE 3), so reordering
    /// changes the values.
    /// </summary>
    enum ConnectType
    {
        GET = 0,    //!< ConnectType Type GET.
        POST,   //!< ConnectType Type POST.
        PUT,    //!< ConnectType Type PUT.
        DELETE, //!< ConnectType Type DELETE.
    }
}

namespace NCMB
{
    /// <summary>
    /// Reports the status code, the response body and any exception together.
    /// </summary>
    delegate void HttpClientCallback(int statusCode, string responseData, NCMBException e);
    delegate void HttpClientFileDataCallback(int statusCode, byte[] responseData, NCMBException e);
}
