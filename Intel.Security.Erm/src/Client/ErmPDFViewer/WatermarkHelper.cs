using System;
using System.Drawing;
using AxEvvaVan;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// What the on-screen watermark shows and how.
    /// </summary>
    public class WMInputs
    {
        public WMInputs()
        {
            WMText = "";
            WMColor = Color.Gray;
            TextMode = WatermarkTextMode.FillText;
            Application = WatermarkApplication.AllPPages;
        }

        public string WMText { get; set; }
        public Color WMColor { get; set; }
        public WatermarkTextMode TextMode { get; set; }
        public WatermarkApplication Application { get; set; }
    }

    /// <summary>
    /// Puts one watermark on every page of the viewer control, through the control's dynamic
    /// watermark, and takes it off again.
    /// </summary>
    public class WatermarkHelper
    {
        private const short FontSize = 36;
        private const short Alpha = 64;
        private const short Rotation = 45;
        private readonly AxEvviriaReaderSDK mViewer;
        private int mBitmap;

        public WatermarkHelper(AxEvviriaReaderSDK viewer)
        {
            mViewer = viewer;
            WMInputs = new WMInputs();
        }

        public WMInputs WMInputs { get; set; }

        /// <summary>Replaces the watermark on every page with the one WMInputs describes.</summary>
        public void SetWatermarkOnPageAll()
        {
            RemoveWatermarkFromPageAll();
            if (WMInputs.Application == WatermarkApplication.None)
            {
                return;
            }

            mBitmap = mViewer.CreateWatermarkBMP(WMInputs.WMText, 1, "Arial", FontSize, (short)WMInputs.TextMode, Alpha,
                (uint)ColorTranslator.ToOle(WMInputs.WMColor));
            mViewer.SetWatermarkContent(mBitmap, 0, 0, 0, 0, Alpha, Rotation, true);
            mViewer.InsertDynWatermarkToAllPages();
            mViewer.ShowWatermark(true);
        }

        /// <summary>Takes the watermark off every page; with none there, nothing changes.</summary>
        public void RemoveWatermarkFromPageAll()
        {
            mViewer.RemoveAllDynWatermarks();
            if (mBitmap != 0)
            {
                mViewer.DeleteWatermarkBMP(mBitmap);
                mBitmap = 0;
            }
        }

        /// <summary>Removes the watermark and forgets its inputs; never throws.</summary>
        public void ResetWatermark()
        {
            try
            {
                RemoveWatermarkFromPageAll();
                WMInputs = new WMInputs();
            }
            catch (Exception)
            {
            }
        }
    }
}
