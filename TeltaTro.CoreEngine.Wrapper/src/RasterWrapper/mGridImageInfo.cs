/*
 * Wraps a native grid image info pointer as a raster image info and reports fixed null-cell
 * settings: null cells are treated as transparent and given a near-white color.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Ixbemex;
using TeltaTro.CoreTypes;
using TeltaTro.StylesWrapper;
namespace TeltaTro.RasterWrapper
{
	internal partial class mGridImageInfo : mRasterImageInfo
	{
		private unsafe Ixbemex.GridImageInfo* m_pGridInternal;

		private bool m_bOwnGridInternal;

		private bool m_bOwnGridEngine;

		private void Destruct()
		{
			this.mDispose();
		}

		public override unsafe void* GetInternal()
		{
			return (void*)this.m_pGridInternal;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetNullIsTransparent()
		{
			bool bNullIsTransparent = true;
			GC.KeepAlive(this);
			return bNullIsTransparent;
		}

		/// <summary>
		/// The color comes from constants, not from the native object: RGB 255, 255, 254 with alpha
		/// 255, because FromArgb with three components always sets full alpha.
		/// </summary>
		public Color GetNullColor()
		{
			int red = 255;
			int green = 255;
			int blue = 254;
			Color Color = System.Drawing.Color.FromArgb((int)red, (int)green, (int)blue);
			GC.KeepAlive(this);
			return Color;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches run mDispose, and each finally block makes sure the base class is
			// disposed even if mDispose throws.
			if (disposing)
			{
				try
				{
					this.Destruct();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.mDispose();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
