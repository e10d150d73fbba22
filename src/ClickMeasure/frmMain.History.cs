/*
 * Implements undo and redo by capturing the image snapshots, a named set of static CGlobal fields,
 * both grids' rows and the text controls, and writing them back later. CaptureEdit reuses its
 * cached image snapshots while the bitmap object and revision stay the same, so consecutive states
 * can share tile arrays. RestoreEdit takes the newest state from one stack, pushes the current
 * state onto the other, then trims and redraws. The restoringHistory flag blocks a second restore
 * while controls are being set.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ClickMeasure;

public partial class frmMain : Form
{
    /// <summary>
    /// Adds each state's own Size plus 4 bytes per int in every tile. The HashSet compares arrays
    /// by reference, so a tile shared by several states is counted once. For example, two states
    /// sharing one 1024-element tile add 4096 bytes, not 8192.
    /// </summary>
    private long HistoryBytes()
    {
        var counted = new HashSet<int[]>();
        long total = 0;
        foreach (var state in undoStates.Concat(redoStates))
        {
            total += state.Size;
            foreach (var tile in state.Image.Tiles.Concat(state.Original.Tiles))
                if (counted.Add(tile)) total += tile.Length * 4L;
        }
        return total;
    }

    private void UpdateHistoryControls()
    {
        tsbUndo.Enabled = CGlobal.gbImageLoadFlag && undoStates.Count > 0;
        tsbRedo.Enabled = CGlobal.gbImageLoadFlag && redoStates.Count > 0;
    }

    private void RestoreEdit(bool redo)
    {
        // Does nothing while an edit is open, during another restore, or with no image loaded.
        if (editDepth > 0 || restoringHistory || !CGlobal.gbImageLoadFlag) return;
        var stack = redo ? redoStates : undoStates;
        if (stack.Count == 0) return;
        var state = stack[stack.Count - 1];
        // Captured before anything changes so it can be pushed onto the opposite stack afterwards.
        var current = CaptureEdit();
        restoringHistory = true;
        try
        {
            // A bitmap is rebuilt only when the stored snapshot object differs from the current
            // one.
            if (!ReferenceEquals(state.Image, current.Image)) ReplaceBitmap(ref CGlobal.bmScrImg, state.Image.ToBitmap());
            if (!ReferenceEquals(state.Original, current.Original)) ReplaceBitmap(ref CGlobal.bmScrOrgImg, state.Original.ToBitmap());
            ReplaceBitmap(ref CGlobal.bmSelMrkImg, null);
            foreach (var field in state.Fields)
                field.Key.SetValue(null, field.Value is Array array ? array.Clone() : field.Value);
            RestoreRows(dgvPointData, state.PointRows);
            RestoreRows(dgvMeasData, state.MeasureRows);
            imageRevision = state.Revision;
            // Points the snapshot cache at the restored snapshots and the new bitmaps, so the next
            // CaptureEdit reuses them instead of capturing again.
            snapshotImage = state.Image;
            snapshotOriginal = state.Original;
            snapshotImageSource = CGlobal.bmScrImg;
            snapshotOriginalSource = CGlobal.bmScrOrgImg;
            snapshotRevision = imageRevision;
            (CGlobal.gbDrag, CGlobal.gbScrDrag, CGlobal.gbViewDrag, CGlobal.gbAuxFlag, CGlobal.giSelPointCnt) = (CGlobal.gsMode == "Text", false, false, false, 0);
            txtText.Text = state.Text;
            tscTextAngle.Text = state.TextAngle;
            var calibrations = new[] { tsmiCalData1, tsmiCalData2, tsmiCalData3, tsmiCalData4, tsmiCalData5, tsmiCalData6 };
            for (int i = 0; i < calibrations.Length; i++) { calibrations[i].Checked = i == CGlobal.giCalData; calibrations[i].Text = CGlobal.gsCalibrationName[i]; tscCalib.Items[i] = CGlobal.gsCalibrationName[i]; }
            tscCalib.SelectedIndex = CGlobal.giCalData;
            tscCalib.Tag = tscCalib.Text;
            tsUnit.Text = CGlobal.gsCalibrationMeasurement[CGlobal.giCalData];
            foreach (var button in tsItemMenu.Items.OfType<ToolStripButton>()) if (button.Tag is string mode) button.Checked = mode == CGlobal.gsMode;
        }
        finally { restoringHistory = false; }
        // The state leaves its stack only after the restore completed without throwing.
        stack.RemoveAt(stack.Count - 1);
        (redo ? undoStates : redoStates).Add(current);
        TrimHistory();
        UpdateHistoryControls();
        // The sub image is redrawn only when the drawing snapshot changed.
        if (!ReferenceEquals(state.Image, current.Image)) ReDrawSubImg();
        ReDrawImg(CGlobal.giScrXPos, CGlobal.giScrYPos, CGlobal.giScrWid, CGlobal.giScrHgt);
        ReDrawZoom(CGlobal.bmScrImg);
        tslMessage.Text = "【" + CGlobal.gsMode + "】\u3000" + CGlobal.gsTeachMsg;
    }

    private EditState CaptureEdit()
    {
        var state = new EditState();
        // A new capture happens only when the bitmap was replaced, its revision moved on, or no
        // snapshot exists yet.
        if (!ReferenceEquals(snapshotImageSource, CGlobal.bmScrImg) || snapshotRevision != imageRevision || snapshotImage == null)
        {
            snapshotImage = ImageSnapshot.Capture(CGlobal.bmScrImg, snapshotImage);
            snapshotImageSource = CGlobal.bmScrImg;
            snapshotRevision = imageRevision;
        }
        if (!ReferenceEquals(snapshotOriginalSource, CGlobal.bmScrOrgImg) || snapshotOriginal == null)
        {
            snapshotOriginal = ImageSnapshot.Capture(CGlobal.bmScrOrgImg, snapshotImage);
            snapshotOriginalSource = CGlobal.bmScrOrgImg;
        }
        state.Image = snapshotImage;
        state.Original = snapshotOriginal;
        state.Revision = imageRevision;
        state.Canvas = CGlobal.bmScrOrgImg;
        state.Drawing = CGlobal.bmScrImg;
        foreach (var name in StateNames)
        {
            var field = typeof(CGlobal).GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            var value = field.GetValue(null);
            // Array values are cloned so the stored state does not track later changes.
            state.Fields.Add(field, value is Array array ? array.Clone() : value);
        }
        state.PointRows = CaptureRows(dgvPointData);
        state.MeasureRows = CaptureRows(dgvMeasData);
        state.Text = txtText.Text;
        state.TextAngle = tscTextAngle.Text;
        state.Size = state.EstimateSize();
        return state;
    }

    /// <summary>
    /// Each row becomes an array of its cell values in column order, which RestoreRows passes back
    /// to Rows.Add.
    /// </summary>
    private static object[][] CaptureRows(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray()).ToArray();

    private static void RestoreRows(DataGridView grid, object[][] rows)
    {
        // Clearing first makes the grid hold exactly the stored rows.
        grid.Rows.Clear();
        foreach (var row in rows) grid.Rows.Add(row);
        grid.ClearSelection();
    }
}
