/*
 * Edits GDI+ bitmaps at the pixel level: gray conversion, thresholding and mirror flips of a
 * rectangle in place, plus a brightness-weighted centroid, a rotation into a new bitmap and a
 * three-point circle fit. The in-place edits share one pattern: lock the whole bitmap as 32-bit
 * ARGB, copy its bytes into two arrays, rewrite the rectangle's pixels in the second array from
 * the first, copy it back and unlock. Rectangles are half-open, from iXL to iXR and iYT to iYD,
 * and are checked by ValidRegion first.
 */
namespace ImageProcessor
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;

	/// <summary>
	/// 画像処理コア関数
	/// </summary>
	class CImgProc
	{
		public static bool GrayScale(Bitmap srcBitmap, ref Bitmap destBitmap, int iXL, int iYT, int iXR, int iYD)
		{
			if (!ValidRegion(srcBitmap, iXL, iYT, iXR, iYD))
			{
				return false;
			}

			Byte r = 0;
			Byte g = 0;
			Byte b = 0;
			BitmapData bmSrc = srcBitmap.LockBits(new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			// The flips read from srcPixel while writing destPixel, so a pixel already moved is
			// never read again.
			Byte[] srcPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];
			Byte[] destPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];

			Marshal.Copy(bmSrc.Scan0, srcPixel, 0, srcPixel.Length);

			// 画像データをコピー
			Marshal.Copy(bmSrc.Scan0, destPixel, 0, destPixel.Length);

			if ((iXR - iXL) > srcBitmap.Width) return false;
			if ((iYD - iYT) > srcBitmap.Height) return false;

			// iStride counts pixels; at 32 bits per pixel a row is Width * 4 bytes.
			int iStride = srcBitmap.Width;
			for (int iY = iYT; iY < iYD; iY++)
			{
				for (int iX = iXL; iX < iXR; iX++)
				{
					int iOffset = (iX * 4) + (iY * iStride * 4);

					// A Format32bppArgb pixel is laid out in memory as B, G, R, A.
					b = srcPixel[iOffset];
					g = srcPixel[iOffset + 1];
					r = srcPixel[iOffset + 2];

					// Integer luminance with weights summing to 1000, so the result stays within 0
					// to 255. Pure red 255 gives 76245 / 1000 = 76.
					Byte gray = (Byte)(((b * 114) + (g * 587) + (r * 299)) / 1000);
					destPixel[iOffset] = gray;
					destPixel[iOffset + 1] = gray;
					destPixel[iOffset + 2] = gray;

					// アルファ値はそのまま
					destPixel[iOffset + 3] = srcPixel[iOffset + 3];
				}
			}

			// 元画像にデータをコピー
			Marshal.Copy(destPixel, 0, bmSrc.Scan0, destPixel.Length);
			srcBitmap.UnlockBits(bmSrc);

			return true;
		}

		public static bool Binarize(Bitmap srcBitmap, ref Bitmap destBitmap, int iThreshold, int iXL, int iYT, int iXR, int iYD)
		{
			if (!ValidRegion(srcBitmap, iXL, iYT, iXR, iYD))
			{
				return false;
			}

			Byte r = 0;
			Byte g = 0;
			Byte b = 0;
			BitmapData bmSrc = srcBitmap.LockBits(new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			Byte[] srcPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];
			Byte[] destPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];

			Marshal.Copy(bmSrc.Scan0, srcPixel, 0, srcPixel.Length);

			// 画像データをコピー
			Marshal.Copy(bmSrc.Scan0, destPixel, 0, destPixel.Length);

			int iStride = srcBitmap.Width;
			for (int iY = iYT; iY < iYD; iY++)
			{
				for (int iX = iXL; iX < iXR; iX++)
				{
					int iOffset = (iX * 4) + (iY * iStride * 4);

					b = srcPixel[iOffset];
					g = srcPixel[iOffset + 1];
					r = srcPixel[iOffset + 2];

					// Same luminance as GrayScale. With iThreshold 128, a luminance of 127 becomes
					// black and 128 white.
					if (((b * 114) + (g * 587) + (r * 299)) / 1000 >= iThreshold)
					{
						destPixel[iOffset] = 255;
						destPixel[iOffset + 1] = 255;
						destPixel[iOffset + 2] = 255;
					}
					else
					{
						destPixel[iOffset] = 0;
						destPixel[iOffset + 1] = 0;
						destPixel[iOffset + 2] = 0;
					}

					// アルファ値はそのまま
					destPixel[iOffset + 3] = srcPixel[iOffset + 3];
				}
			}

			// 元画像にデータをコピー
			Marshal.Copy(destPixel, 0, bmSrc.Scan0, destPixel.Length);

			srcBitmap.UnlockBits(bmSrc);

			return true;
		}

		/// <summary>
		/// 左右非対称反転
		/// </summary>
		/// <param name="srcBitmap">対象画像</param>
		/// <param name="destBitmap">反転画像</param>
		public static bool ReverseHorizontal(Bitmap srcBitmap, ref Bitmap destBitmap, int iXL, int iYT, int iXR, int iYD)
		{
			if (!ValidRegion(srcBitmap, iXL, iYT, iXR, iYD))
			{
				return false;
			}

			Byte r = 0;
			Byte g = 0;
			Byte b = 0;
			BitmapData bmSrc = srcBitmap.LockBits(new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			Byte[] srcPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];
			Byte[] destPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];

			Marshal.Copy(bmSrc.Scan0, srcPixel, 0, srcPixel.Length);

			// 画像データをコピー
			Marshal.Copy(bmSrc.Scan0, destPixel, 0, destPixel.Length);

			int iStride = srcBitmap.Width;
			for (int iY = iYT; iY < iYD; iY++)
			{
				for (int iX = iXL; iX < iXR; iX++)
				{
					int iDest = (iX * 4) + (iY * iStride * 4);
					// Reads the mirrored column: with iXL 2 and iXR 6, column 3 takes column 4 and
					// column 2 takes column 5.
					int iSrc = ((iXR - (iX - iXL) - 1) * 4) + (iY * iStride * 4);

					b = srcPixel[iSrc];
					g = srcPixel[iSrc + 1];
					r = srcPixel[iSrc + 2];

					destPixel[iDest] = b;
					destPixel[iDest + 1] = g;
					destPixel[iDest + 2] = r;

					// アルファ値はそのまま
					destPixel[iDest + 3] = srcPixel[iSrc + 3];
				}
			}

			// 元画像にデータをコピー
			Marshal.Copy(destPixel, 0, bmSrc.Scan0, destPixel.Length);

			srcBitmap.UnlockBits(bmSrc);

			return true;
		}

		/// <summary>
		/// 上下非対称反転
		/// </summary>
		/// <param name="srcBitmap">対象画像</param>
		/// <param name="destBitmap">反転画像</param>
		public static bool ReverseVertical(Bitmap srcBitmap, ref Bitmap destBitmap, int iXL, int iYT, int iXR, int iYD)
		{
			if (!ValidRegion(srcBitmap, iXL, iYT, iXR, iYD))
			{
				return false;
			}

			Byte r = 0;
			Byte g = 0;
			Byte b = 0;
			BitmapData bmSrc = srcBitmap.LockBits(new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			Byte[] srcPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];
			Byte[] destPixel = new Byte[srcBitmap.Width * srcBitmap.Height * 4];

			Marshal.Copy(bmSrc.Scan0, srcPixel, 0, srcPixel.Length);

			// 画像データをコピー
			Marshal.Copy(bmSrc.Scan0, destPixel, 0, destPixel.Length);

			int iStride = srcBitmap.Width;
			for (int iY = iYT; iY < iYD; iY++)
			{
				for (int iX = iXL; iX < iXR; iX++)
				{
					int iDest = (iX * 4) + (iY * iStride * 4);
					// Same mirroring on rows: with iYT 0 and iYD 4, row 1 takes row 2.
					int iSrc = (iX * 4) + ((iYD - (iY - iYT) - 1) * iStride * 4);

					b = srcPixel[iSrc];
					g = srcPixel[iSrc + 1];
					r = srcPixel[iSrc + 2];

					destPixel[iDest] = b;
					destPixel[iDest + 1] = g;
					destPixel[iDest + 2] = r;

					// アルファ値はそのまま
					destPixel[iDest + 3] = srcPixel[iSrc + 3];
				}
			}

			// 元画像にデータをコピー
			Marshal.Copy(destPixel, 0, bmSrc.Scan0, destPixel.Length);

			srcBitmap.UnlockBits(bmSrc);

			return true;
		}

		/// <summary>
		/// Rotates by dAngle degrees about (iX, iY) into a new bitmap of the same size. The
		/// transforms, appended in order, move the pivot to the origin, rotate, then move it back.
		/// Areas the image no longer covers stay black.
		/// </summary>
		public static bool Rotation(Bitmap srcBitmap, ref Bitmap destBitmap, double dAngle, int iX, int iY)
		{
			var rotated = new Bitmap(srcBitmap.Width, srcBitmap.Height);
			try
			{
				using (var g = Graphics.FromImage(rotated))
				{
					g.Clear(Color.Black);
					g.TranslateTransform(-iX, -iY);
					g.RotateTransform((float)dAngle, System.Drawing.Drawing2D.MatrixOrder.Append);
					g.TranslateTransform(iX, iY, System.Drawing.Drawing2D.MatrixOrder.Append);
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.DrawImageUnscaled(srcBitmap, 0, 0);
				}
			}
			catch
			{
				rotated.Dispose();
				throw;
			}

			var old = destBitmap;
			destBitmap = rotated;

			// On success destBitmap holds the new bitmap; its previous bitmap is disposed unless
			// it is srcBitmap. srcBitmap is disposed on every successful call, so callers must not
			// use it afterward.
			if (old != null && !ReferenceEquals(old, srcBitmap))
			{
				old.Dispose();
			}
			srcBitmap.Dispose();

			return true;
		}

		/// <summary>
		/// Accepts a non-empty rectangle inside the bitmap; with Width 100, right 100 passes and
		/// 101 fails.
		/// </summary>
		private static bool ValidRegion(Bitmap bitmap, int left, int top, int right, int bottom)
		{
			return bitmap != null
				&& left >= 0 && top >= 0
				&& right > left && bottom > top
				&& right <= bitmap.Width && bottom <= bitmap.Height;
		}

		public static bool CenterOfGravity(Bitmap srcBitmap, int iXL, int iYT, int iXR, int iYD, ref int iGx, ref int iGy)
		{
			if (!ValidRegion(srcBitmap, iXL, iYT, iXR, iYD))
				return false;

			// 処理する領域だけ LockBits でバッファを取る
			BitmapData bd = srcBitmap.LockBits(
				new Rectangle(iXL, iYT, iXR - iXL, iYD - iYT),
				ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				byte[] row = new byte[(iXR - iXL) * 4];
				double sum = 0, sumX = 0, sumY = 0;

				for (int y = iYT; y < iYD; y++)
				{
					// Only the region is locked, so locked row 0 is image row iYT and bd.Stride
					// gives the row spacing.
					Marshal.Copy(IntPtr.Add(bd.Scan0, (y - iYT) * bd.Stride), row, 0, row.Length);
					for (int x = iXL; x < iXR; x++)
					{
						int o = (x - iXL) * 4;
						// B, G, R の順。アルファも重みに入れる
						double v = (114 * row[o] + 587 * row[o + 1] + 299 * row[o + 2]) * row[o + 3];
						sum += v;
						sumX += x * v;
						sumY += y * v;
					}
				}

				if (sum == 0) return false;   // 0 除算を防ぐ
				// Results are truncated and given in whole-image coordinates.
				iGx = (int)(sumX / sum);
				iGy = (int)(sumY / sum);
				return true;
			}
			finally
			{
				srcBitmap.UnlockBits(bd);
			}
		}

		/// <summary>
		/// 3 点から概算の円の中心と半径を求める
		/// 共線または重複で幾何学的に定まらないとき false を返す
		/// </summary>
		public static bool CalcCircle(int iX1, int iY1, int iX2, int iY2, int iX3, int iY3,
			ref int iCx, ref int iCy, ref int iR)
		{
			const double epsilon = 1e-10;

			double dx21 = iX2 - iX1;
			double dy21 = iY2 - iY1;
			double dx31 = iX3 - iX1;
			double dy31 = iY3 - iY1;

			// Twice the triangle's signed area; zero when the points are collinear or two
			// coincide.
			double dDenominator = dx21 * dy31 - dy21 * dx31;
			if (Math.Abs(dDenominator) <= epsilon)
			{
				return false;   // 3 点が共線、または 2 点が重複
			}

			double dCx = iX1 + (dy31 * (dx21 * dx21 + dy21 * dy21) - dy21 * (dx31 * dx31 + dy31 * dy31)) / dDenominator / 2.0;
			double dCy;
			// dCy comes from the perpendicular bisector of P1P2 unless dy21 is zero, where P1P3 is
			// used; dy31 is then nonzero because the determinant is.
			if (Math.Abs(dy21) > epsilon)
			{
				dCy = (dx21 * (iX1 + iX2 - dCx - dCx) + dy21 * (iY1 + iY2)) / dy21 / 2.0;
			}
			else
			{
				dCy = (dx31 * (iX1 + iX3 - dCx - dCx) + dy31 * (iY1 + iY3)) / dy31 / 2.0;
			}

			double dR1 = Math.Sqrt((dCx - iX1) * (dCx - iX1) + (dCy - iY1) * (dCy - iY1));
			double dR2 = Math.Sqrt((dCx - iX2) * (dCx - iX2) + (dCy - iY2) * (dCy - iY2));
			double dR3 = Math.Sqrt((dCx - iX3) * (dCx - iX3) + (dCy - iY3) * (dCy - iY3));

			// For (0,0), (2,0), (0,2) the center is (1,1) and each distance is about 1.414, so iR
			// is 1 after truncation.
			iCx = (int)dCx;
			iCy = (int)dCy;
			iR = (int)((dR1 + dR2 + dR3) / 3.0);
			return true;
		}
	}
}
