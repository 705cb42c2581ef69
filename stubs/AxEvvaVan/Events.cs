// Plain stand-in for the ActiveX PDF viewer control's wrapper (AxEvvaVan): the event arguments and
// handlers of the control's events.
namespace AxEvvaVan
{
    public delegate void _DEvviriaReaderSDKEvents_OnCloseDocumentEventHandler(object sender, _DEvviriaReaderSDKEvents_OnCloseDocumentEvent e);

    public delegate void _DEvviriaReaderSDKEvents_OnShowSavePromptEventHandler(object sender, _DEvviriaReaderSDKEvents_OnShowSavePromptEvent e);

    public class _DEvviriaReaderSDKEvents_OnCloseDocumentEvent
    {
    }

    /// <summary>Asks whether the control shows its own save prompt, and the answer to use when it doesn't.</summary>
    public class _DEvviriaReaderSDKEvents_OnShowSavePromptEvent
    {
        public bool bShow;
        public int nResult;

        public _DEvviriaReaderSDKEvents_OnShowSavePromptEvent(bool bShow, int nResult)
        {
            this.bShow = bShow;
            this.nResult = nResult;
        }
    }
}
