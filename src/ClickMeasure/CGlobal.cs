/*
 * Holds the program's shared state as static fields: the loaded image with its working bitmaps and
 * draw buffers, scroll and mouse positions, mode flags, the point and measurement arrays, the
 * calibration table and the drawing settings. SettingDataLoad reads calibration slots 1 to 5 and
 * the drawing settings from cXml and keeps the current value for any key it cannot find.
 * SettingDataSave writes the same keys back. cXml must be assigned before either method runs.
 * Fields named in frmMain's StateNames are looked up by name, so renaming one of them silently
 * drops it from undo history.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using ClickMeasure.Drawing;
using ToolLibrary;

namespace ClickMeasure
{
    // 機能説明：全画面で共有するデータ
    // 　　　　　フィールドは internal static（frmMain が元に戻す履歴をリフレクションで取得するため）
    static class CGlobal
    {
        // 左ボタンのマウスイベント（user32.dll）
        internal const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        internal const int MOUSEEVENTF_LEFTUP = 0x0004;
        /// <summary>
        /// Calling this with MOUSEEVENTF_LEFTDOWN and then MOUSEEVENTF_LEFTUP produces one
        /// synthetic left click at the current cursor position.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        // 設定ファイル
        internal static CXmlProperty cXml;
        /// <summary>
        /// Must stay declared above gsPointerColor and the other color strings, because static
        /// initializers run in textual order and those lines call ccPnt.
        /// </summary>
        internal static ColorConverter ccPnt = new ColorConverter();

        // 画像
        internal static Image imgPic;
        internal static Bitmap bmScrImg;
        internal static Bitmap bmScrOrgImg;
        internal static Bitmap bmSelMrkImg;
        internal static Bitmap bmViewPoint;
        internal static Graphics gImg;
        internal static DoubleImageBuffer imgMainDoubleBuffer;
        internal static DoubleImageBuffer imgZoomDoubleBuffer;
        /// <summary>
        /// Nearest-neighbour keeps each source pixel as a sharp block when zoomed, instead of
        /// blending it with its neighbours.
        /// </summary>
        internal static InterpolationMode gInterpolationMode = InterpolationMode.NearestNeighbor;
        internal static int giImgWid;
        internal static int giImgHgt;
        /// <summary>
        /// A value of 1.0 shows the image at its native pixel size.
        /// </summary>
        internal static double gdZoom = 1.0;

        // 表示位置・マウス位置
        internal static int giScrXPos;
        internal static int giScrYPos;
        internal static int giScrWid;
        internal static int giScrHgt;
        internal static int giStartXPos;
        internal static int giStartYPos;
        internal static int giMouseXPos;
        internal static int giMouseYPos;
        internal static int giImgPtXPos;
        internal static int giImgPtYPos;
        internal static int giDx;
        internal static int giDy;
        internal static double gdXmm;
        internal static double gdYmm;
        internal static int giRefXPos;
        internal static int giRefYPos;

        // 状態
        internal static string gsMode = "----";
        internal static string gsModeBak = "Move";
        internal static string gsTeachMsg = "";
        internal static bool gbImageLoadFlag;
        internal static bool gbImageEnter;
        internal static bool gbMeasFlag;
        internal static bool gbAuxFlag;
        internal static bool gbDrag;
        internal static bool gbScrDrag;
        internal static bool gbViewDrag;
        internal static bool gbClearCellDataFlag;

        // ポイント・測定データ
        internal static int giPointCount;
        /// <summary>
        /// Each array has a fixed capacity of 8192 entries and nothing here enlarges it.
        /// giPointCount and the other counts give how many entries are in use.
        /// </summary>
        internal static int[] giPointDataX = new int[8192];
        internal static int[] giPointDataY = new int[8192];
        internal static int[] giPointNo = new int[8192];
        internal static int giPointNoCnt;
        internal static int giPntRows;
        internal static int giMeasRows;
        internal static int[] giRecPointDataX = new int[8192];
        internal static int[] giRecPointDataY = new int[8192];
        internal static int giSelPointCnt;
        internal static int[] giSelPointDataX = new int[8192];
        internal static int[] giSelPointDataY = new int[8192];
        /// <summary>
        /// The auxiliary line is held as one-element arrays, so it is a single line given by its
        /// two end points.
        /// </summary>
        internal static int[] giAuxLineX1 = new int[1];
        internal static int[] giAuxLineY1 = new int[1];
        internal static int[] giAuxLineX2 = new int[1];
        internal static int[] giAuxLineY2 = new int[1];

        // 校正データ（6番目は「校正なし（pix）」で変更不可）
        internal static int giCalData;
        /// <summary>
        /// All four arrays share one index. Load and save only touch indexes 0 to 4, so index 5
        /// always keeps the scale 1 and the unit "pix" given here.
        /// </summary>
        internal static string[] gsCalibrationName = { "校正データ1", "校正データ2", "校正データ3", "校正データ4", "校正データ5", "校正なし（pix）" };
        internal static double[] gdCalibrationXData = { 1, 1, 1, 1, 1, 1 };
        internal static double[] gdCalibrationYData = { 1, 1, 1, 1, 1, 1 };
        internal static string[] gsCalibrationMeasurement = { "mm", "mm", "mm", "mm", "mm", "pix" };

        // 描画設定
        internal static Color colPointerColor = Color.Red;
        internal static Color colLineColor = Color.Lime;
        internal static Color colFontColor = Color.Yellow;
        /// <summary>
        /// The string forms are what gets stored in the settings file. Each starts as the
        /// converter's text for the default Color above it.
        /// </summary>
        internal static string gsPointerColor = ccPnt.ConvertToString(colPointerColor);
        internal static string gsLineColor = ccPnt.ConvertToString(colLineColor);
        internal static string gsFontColor = ccPnt.ConvertToString(colFontColor);
        internal static int giPointerSize = 9;
        internal static int giArrowSize = 4;
        internal static int giFontSize = 12;
        /// <summary>
        /// Used as a numeric format string; "0.00" would turn 3.14159 into "3.14".
        /// </summary>
        internal static string gsDigit = "0.00";
        internal static bool gbMeasurementText = false;
        internal static bool gbMeasurementUnit = true;

        /// <summary>
        /// 設定データ読み込み（ファイルやキーがなければ既定値のまま）
        /// </summary>
        internal static void SettingDataLoad()
        {
            // The loop runs over indexes 0 to 4 and uses the 1-based keys "1" to "5", so the pixel
            // entry at index 5 is never read from the file.
            for (int i = 0; i < 5; i++)
            {
                string sNo = (i + 1).ToString();
                gsCalibrationName[i] = ReadString("CALIBRATION", "Name", sNo, gsCalibrationName[i]);
                // Numeric values go through ref directly. A missing key leaves the current default
                // unchanged.
                cXml.GetProperty("CLICKMEASURE", "CALIBRATION", "XData", sNo, ref gdCalibrationXData[i]);
                cXml.GetProperty("CLICKMEASURE", "CALIBRATION", "YData", sNo, ref gdCalibrationYData[i]);
                gsCalibrationMeasurement[i] = ReadString("CALIBRATION", "Measurement", sNo, gsCalibrationMeasurement[i]);
            }
            gsPointerColor = ReadString("SETTING", "Color", "Pointer", gsPointerColor);
            gsLineColor = ReadString("SETTING", "Color", "Line", gsLineColor);
            gsFontColor = ReadString("SETTING", "Color", "Font", gsFontColor);
            // The Color values are rebuilt from the strings only after all three strings are read,
            // so each Color always matches its stored string.
            colPointerColor = (Color)ccPnt.ConvertFromString(gsPointerColor);
            colLineColor = (Color)ccPnt.ConvertFromString(gsLineColor);
            colFontColor = (Color)ccPnt.ConvertFromString(gsFontColor);
            cXml.GetProperty("CLICKMEASURE", "SETTING", "Size", "Pointer", ref giPointerSize);
            cXml.GetProperty("CLICKMEASURE", "SETTING", "Size", "Arrow", ref giArrowSize);
            cXml.GetProperty("CLICKMEASURE", "SETTING", "Size", "Font", ref giFontSize);
            gsDigit = ReadString("SETTING", "Format", "Digit", gsDigit);
            cXml.GetProperty("CLICKMEASURE", "SETTING", "Option", "MeasurementText", ref gbMeasurementText);
            cXml.GetProperty("CLICKMEASURE", "SETTING", "Option", "MeasurementUnit", ref gbMeasurementUnit);
        }

        /// <summary>
        /// 設定データ書き込み
        /// </summary>
        internal static void SettingDataSave()
        {
            // Mirrors the load loop: only slots 1 to 5 are written, and the pixel entry is never
            // saved.
            for (int i = 0; i < 5; i++)
            {
                string sNo = (i + 1).ToString();
                cXml.SetProperty("CLICKMEASURE", "CALIBRATION", "Name", sNo, gsCalibrationName[i]);
                cXml.SetProperty("CLICKMEASURE", "CALIBRATION", "XData", sNo, gdCalibrationXData[i]);
                cXml.SetProperty("CLICKMEASURE", "CALIBRATION", "YData", sNo, gdCalibrationYData[i]);
                cXml.SetProperty("CLICKMEASURE", "CALIBRATION", "Measurement", sNo, gsCalibrationMeasurement[i]);
            }
            // Only the string forms are saved. A color change persists only if the gs string is
            // updated, not just the Color field.
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Color", "Pointer", gsPointerColor);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Color", "Line", gsLineColor);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Color", "Font", gsFontColor);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Size", "Pointer", giPointerSize);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Size", "Arrow", giArrowSize);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Size", "Font", giFontSize);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Format", "Digit", gsDigit);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Option", "MeasurementText", gbMeasurementText);
            cXml.SetProperty("CLICKMEASURE", "SETTING", "Option", "MeasurementUnit", gbMeasurementUnit);
        }

        // GetProperty empties a string it cannot find, so the default is passed through a copy.
        private static string ReadString(string sTag, string sKeyName, string sAttribute, string sDefault)
        {
            string sData = sDefault;
            // When GetProperty returns false, the untouched sDefault is returned, so a missing key
            // keeps the current value instead of becoming empty.
            return cXml.GetProperty("CLICKMEASURE", sTag, sKeyName, sAttribute, ref sData) ? sData : sDefault;
        }
    }
}
