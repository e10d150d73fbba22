/*
 * Stores a bitmap for undo history as 128×128 tiles of 32-bit ARGB pixels, one int per pixel.
 * Capture copies every tile. When the previous snapshot has the same size, Capture keeps the
 * previous tile array wherever its pixels are equal, so unchanged regions share memory. ToBitmap
 * rebuilds the image from the tiles. Both methods go through CopyTiles, which locks the bitmap and
 * supplies the address of each tile row.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace ClickMeasure
{
    /// <summary>
    /// 元に戻す履歴用の画像
    /// 1画素を int 1つとしてタイルに分けて保持し、前回の画像と同じタイルは配列を共有する
    /// </summary>
    internal class ImageSnapshot
    {
        private const int TileSize = 128;
        private int width;
        private int height;

        public int[][] Tiles { get; private set; }

        public static ImageSnapshot Capture(Bitmap bitmap, ImageSnapshot previous)
        {
            var snapshot = new ImageSnapshot { width = bitmap.Width, height = bitmap.Height };
            bool reuse = previous != null && previous.width == snapshot.width && previous.height == snapshot.height;
            // Ceiling division gives the tile grid. For example, 300×200 gives 3×2 = 6 tiles, and
            // the last column is 44 pixels wide and the last row 72 pixels high.
            snapshot.Tiles = new int[((snapshot.width + TileSize - 1) / TileSize) * ((snapshot.height + TileSize - 1) / TileSize)][];
            snapshot.CopyTiles(bitmap, ImageLockMode.ReadOnly, (index, tileWidth, tileHeight, rowCopy) =>
            {
                int[] tile = new int[tileWidth * tileHeight];
                for (int y = 0; y < tileHeight; y++) Marshal.Copy(rowCopy(y), tile, y * tileWidth, tileWidth);
                int[] old = reuse ? previous.Tiles[index] : null;
                // Shared arrays are shared by several snapshots, so a tile must never be modified
                // after capture.
                snapshot.Tiles[index] = old != null && old.SequenceEqual(tile) ? old : tile;
            });
            return snapshot;
        }

        public Bitmap ToBitmap()
        {
            var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            CopyTiles(bitmap, ImageLockMode.WriteOnly, (index, tileWidth, tileHeight, rowCopy) =>
            {
                for (int y = 0; y < tileHeight; y++) Marshal.Copy(Tiles[index], y * tileWidth, rowCopy(y), tileWidth);
            });
            return bitmap;
        }

        // Calls copy once a tile, with the tile's size and the address of each of its rows in the locked bitmap.
        private void CopyTiles(Bitmap bitmap, ImageLockMode mode, Action<int, int, int, Func<int, IntPtr>> copy)
        {
            // Locking as Format32bppArgb gives 4 bytes per pixel whatever the source format. That
            // is why the row address adds x0 * 4 and each pixel fits one int.
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), mode, PixelFormat.Format32bppArgb);
            try
            {
                int index = 0;
                // Tiles are visited row by row, left to right, which matches the index order of
                // the Tiles array built in Capture.
                for (int y0 = 0; y0 < height; y0 += TileSize)
                    for (int x0 = 0; x0 < width; x0 += TileSize, index++)
                        copy(index, Math.Min(TileSize, width - x0), Math.Min(TileSize, height - y0), y => IntPtr.Add(data.Scan0, (y0 + y) * data.Stride + x0 * 4));
            }
            finally
            {
                // Unlocking in finally releases the bitmap even if the copy callback throws.
                bitmap.UnlockBits(data);
            }
        }
    }
}
