using System;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// The last error of an ERMHelper operation: an HRESULT or the helper's own code, and its text.
    /// </summary>
    public class LastError
    {
        public LastError()
        {
            Reset();
        }

        public UInt32 ErrNo { get; set; }
        public string Message { get; set; }

        public void Reset()
        {
            ErrNo = 0;
            Message = "";
        }
    }

    /// <summary>
    /// The outcome of an ERMHelper operation: whether it succeeded, the stream it produced, and its
    /// last error.
    /// </summary>
    public class ErmOutput
    {
        public ErmOutput(bool success, object stream, object unused, LastError lastError)
        {
            Success = success;
            FStream = stream;
            LastErr = lastError;
        }

        public bool Success { get; private set; }
        public object FStream { get; private set; }
        public LastError LastErr { get; private set; }
    }
}
