namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// Watermark Text Mode: specify how the watermark text is drawn within the watermark graphics state.
    /// </summary>
    public enum WatermarkTextMode
    {
        /// <summary>
        /// Text with this rendering mode is filled with the watermark graphics state's stroking colorspace.
        /// </summary>
        FillText,
        /// <summary>
        /// Text with this rendering mode is outlined with the watermark graphics state's nonstroking colorspace.
        /// </summary>
        StrokeText,
        /// <summary>
        /// Text with this rendering mode is filled, then outlined.
        /// </summary>
        FillAndStroke
    }

    /// <summary>
    /// Watermark Start Position: specify the watermark start position in the page. 
    /// It is recommended to select one of the options below. Using a custom position may impact performance. 
    /// </summary>
    public enum WatermarkStartPosition
    {
        /// <summary>
        /// Sets the watermark start position at the top-left corner of the page.
        /// </summary>
        top_left,
        /// <summary>
        /// Sets the watermark start position at the top-center of the page.
        /// </summary>
        top_middle,
        /// <summary>
        /// Sets the watermark start position at the middle-left of the page.
        /// </summary>
        middle_left,
        /// <summary>
        /// Sets the watermark start position at the bottom-left of the page.
        /// </summary>
        bottom_left,
        /// <summary>
        /// Set a custom position for the watermark start position in the page. It is recommended to use the options above instead. Using a custom position may impact performance. 
        /// </summary>
        custom_position
    }

    /// <summary>
    /// Watermark Application: specify main additions features where watermarking applied.
    /// </summary>
    public enum WatermarkApplication
    {
        /// <summary>
        /// No page will have the watermark.
        /// NOTE: This can never be changed from code.  This is specifically used for addons to tell ERMPDFViewer to inform
        /// the user that the watermarked document does not have permission to show.
        /// </summary>
        None,
        /// <summary>
        /// Every page will have a watermark of its own.
        /// </summary>
        PerPage,
        /// <summary>
        /// Every page will have the same watermark.
        /// </summary>
        AllPPages
    }   
}
