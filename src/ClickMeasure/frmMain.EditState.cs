/*
 * Defines one undo/redo step for frmMain. A step holds the CGlobal fields named in StateNames,
 * read through reflection, plus image snapshots, the bitmaps in use, the rows of both grids and
 * the text inputs. EstimateSize gives a rough byte count for everything except the snapshot tiles.
 * HasChanged reports whether the live form no longer matches a saved step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace ClickMeasure
{
    public partial class frmMain
    {
        /// <summary>
        /// 編集で変わり、元に戻す／やり直すで戻す CGlobal のフィールド
        /// </summary>
        private static readonly string[] StateNames =
        {
            "gsMode", "gsModeBak", "gsTeachMsg", "gbMeasFlag",
            "giPointCount", "giPointDataX", "giPointDataY", "giPointNo", "giPointNoCnt",
            "giPntRows", "giMeasRows", "giRecPointDataX", "giRecPointDataY", "giRefXPos", "giRefYPos",
            "giCalData", "gsCalibrationName", "gdCalibrationXData", "gdCalibrationYData", "gsCalibrationMeasurement",
        };

        /// <summary>
        /// 元に戻す履歴の1段分
        /// </summary>
        private class EditState
        {
            public ImageSnapshot Image;
            public ImageSnapshot Original;
            /// <summary>
            /// Compared with form.imageRevision, so any change to that counter marks the state as
            /// different.
            /// </summary>
            public int Revision;
            /// <summary>
            /// Canvas and Drawing are compared by reference with CGlobal.bmScrOrgImg and bmScrImg,
            /// not by pixel content.
            /// </summary>
            public Bitmap Canvas;
            public Bitmap Drawing;
            /// <summary>
            /// Keys are FieldInfo objects for static fields, so their values are read with
            /// GetValue(null).
            /// </summary>
            public readonly Dictionary<FieldInfo, object> Fields = new Dictionary<FieldInfo, object>();
            public object[][] PointRows;
            public object[][] MeasureRows;
            public string Text;
            public string TextAngle;
            public long Size;

            /// <summary>
            /// Bytes held besides the snapshot tiles, which HistoryBytes counts itself.
            /// </summary>
            public long EstimateSize()
            {
                // Each char counts as 2 bytes, since .NET strings are UTF-16. Text and TextAngle
                // must not be null.
                long size = 2L * (Text.Length + TextAngle.Length);
                foreach (object value in Fields.Values.Concat(PointRows.Concat(MeasureRows).SelectMany(row => row)))
                    size += value is Array array ? 8L * array.Length : value is string text ? 2L * text.Length : 8;
                return size;
            }

            /// <summary>
            /// True when the program's current state differs from this one; arrays and grid rows are compared by content.
            /// </summary>
            public bool HasChanged(frmMain form)
            {
                // The structural comparer checks arrays element by element, including the nested
                // object[][] grid rows. A copy with the same content therefore counts as
                // unchanged.
                IEqualityComparer comparer = StructuralComparisons.StructuralEqualityComparer;
                return Revision != form.imageRevision
                    || !ReferenceEquals(Canvas, CGlobal.bmScrOrgImg) || !ReferenceEquals(Drawing, CGlobal.bmScrImg)
                    || Fields.Any(field => !comparer.Equals(field.Value, field.Key.GetValue(null)))
                    || !comparer.Equals(PointRows, CaptureRows(form.dgvPointData))
                    || !comparer.Equals(MeasureRows, CaptureRows(form.dgvMeasData))
                    || Text != form.txtText.Text || TextAngle != form.tscTextAngle.Text;
            }
        }
    }
}
