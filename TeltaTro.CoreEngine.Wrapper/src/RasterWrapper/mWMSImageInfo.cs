/*
 * Builds and wraps a native WMS image info. Create allocates a native map definition, attaches the
 * WMS client, and passes it with the raster style's native image styles and the raster engine to
 * the native constructor. Dispose releases it through mDispose.
 */
using System;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Ixbemex;
using TeltaTro.CoreTypes;
using TeltaTro.StylesWrapper;
using TeltaTro.Wms;
namespace TeltaTro.RasterWrapper
{
	internal partial class mWMSImageInfo : mRasterImageInfo
	{
		private unsafe Ixbemex.WMSImageInfo* m_pWMSInternal;

		private bool m_bOwnWMSInternal;

		private bool m_bOwnWMSEngine;

		private void Destruct()
		{
			this.mDispose();
		}

		public override unsafe void* GetInternal()
		{
			return (void*)this.m_pWMSInternal;
		}

		public static unsafe mWMSImageInfo Create(WmsClient pWmsClient, mRasterStyle pRasterStyle)
		{
			// The 8-byte block holds one 64-bit value, which is the handle written below.
			Ixbemex.WMSMapDefinition* wMSMapDefinitionPointer = (Ixbemex.WMSMapDefinition*)Module1.AllocateMemory(8UL);
			Ixbemex.WMSMapDefinition* pMapDefinitionInternal;
			bool callerBelongs = false;
			try
			{
				if (wMSMapDefinitionPointer == null)
				{
					pMapDefinitionInternal = null;
					callerBelongs = true;
				}
				else
				{
					// The handle starts out referring to null, and its pointer value becomes the
					// block's only content.
					IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
					*(long*)wMSMapDefinitionPointer = (long)handle.ToPointer();
					pMapDefinitionInternal = wMSMapDefinitionPointer;
					callerBelongs = true;
				}
			}
			finally
			{
				// The block is freed only if an exception escapes before callerBelongs is set, for
				// example from GCHandle.Alloc. If the allocation itself returned null, that null
				// pointer is still passed on below.
				if (!callerBelongs)
				{
					Module1.delete((void*)wMSMapDefinitionPointer, 8UL);
				}
			}
			Module1.SetWmsClient((adp*)pMapDefinitionInternal, pWmsClient);
			Ixbemex.ImageStyles* unManagedImageStylesInternal = (Ixbemex.ImageStyles*)pRasterStyle.GetUnManagedImageStylesInternal();
			Ixbemex.WMSImageInfo* ptr = Module1.CreateWMSImageInfo(pMapDefinitionInternal, unManagedImageStylesInternal, Module1.GetRasterEngine());
			mWMSImageInfo imageInfo = null;
			// If the native result is null, Create returns null rather than throwing.
			if (ptr != null)
			{
				imageInfo = new mWMSImageInfo(ptr, true, true);
			}
			// Keeps both managed arguments reachable until the native calls above have finished
			// with them.
			GC.KeepAlive(pWmsClient);
			GC.KeepAlive(pRasterStyle);
			return imageInfo;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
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
