using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Ixbemex;

using TeltaTro.Wms;

/// <summary>
/// Summary description for WmsClientEventReceiver
/// </summary>
internal partial class WmsClientEventReceiver : IDisposable
{
    private WmsClient m_pWmsClient;
    private bool m_bNeedNewImage;
    private bool m_bNeedNewCSys;
    private bool m_bNeedNewBounds;
    private unsafe MIWMSEventSink* m_pClientID;

	public unsafe WmsClientEventReceiver(WmsClient pWmsClient, MIWMSEventSink* pClientID)
	{
        m_pWmsClient = pWmsClient;
        // Every flag starts true, so the first reader refreshes the image, coordinate system and
        // bounds before any event has fired.
        m_bNeedNewImage = true;
        m_bNeedNewCSys = true;
        m_bNeedNewBounds = true;
        m_pClientID = pClientID;

        // hook up WmsClientEvents so we can forward them on to
        // our native client to keep our MIWMSClient objects
        // in sync with the managed client
        m_pWmsClient.ClientImagePropertiesChanged += new WmsClient.ClientImagePropertiesChangedHandler(ClientImagePropertiesChanged);
        m_pWmsClient.ClientSrsChanged += new WmsClient.ClientSrsChangedHandler(ClientSrsChanged);
        m_pWmsClient.ClientBoundsChanged += new WmsClient.ClientBoundsChangedHandler(ClientBoundsChanged);

        // make sure the wms client doesn't get garbage collected before our
        // event receiver does
        System.GC.KeepAlive(m_pWmsClient);
    }

    /// <summary>
    /// Unhooks from the wms client and releases the native client reference.
    /// </summary>
    private unsafe void UnhookClient()
    {
        // unhook from the wms client being asked to release
        m_pWmsClient.ClientImagePropertiesChanged -= new WmsClient.ClientImagePropertiesChangedHandler(ClientImagePropertiesChanged);
        // Removing a newly made delegate works because delegates compare equal by target and
        // method, so this drops the handler added in the constructor.
        m_pWmsClient.ClientSrsChanged -= new WmsClient.ClientSrsChangedHandler(ClientSrsChanged);
        m_pWmsClient.ClientBoundsChanged -= new WmsClient.ClientBoundsChangedHandler(ClientBoundsChanged);
        // Only the pointer is cleared here; nothing in this class frees the native sink it points
        // to.
        m_pClientID = null;
        // make sure the wms client doesn't get garbage collected before our
        // event receiver does
        System.GC.KeepAlive(m_pWmsClient);
    }

    /// <summary>
    /// Reset dirty bits for the wms client.
    /// </summary>
    /// <param name="bNeedNewImage">
    /// <para>Set/reset dirty bit for need new image.</para>
    /// </param>
    public void NeedNewImage([MarshalAs(UnmanagedType.U1)] bool bNeedNewImage)
    {
        // U1 marshals the bool as a single byte, the size native callers of these accessors
        // expect.
        m_bNeedNewImage = bNeedNewImage;
    }


    /// <summary>
    /// Get the state of the need new image bit
    /// </summary>
    /// <returns>
    /// <para>bool</para>
    /// </returns>
    [return:MarshalAs(UnmanagedType.U1)]
    public bool NeedNewImage()
    {
        return m_bNeedNewImage;
    }


    /// <summary>
    /// Reset the dirty bit for the need new coordinate system state
    /// </summary>
    /// <param name="bNeedNewCSys">
    /// <para>The new state for the need new coordinate system bit.</para>
    /// </param>
    public void NeedNewCSys([MarshalAs(UnmanagedType.U1)] bool bNeedNewCSys)
    {
        m_bNeedNewCSys = bNeedNewCSys;
    }


    /// <summary>
    /// Gets the state of the need new coordinate system dirty bit.
    /// </summary>
    /// <returns>
    /// <para>bool</para>
    /// </returns>
    [return:MarshalAs(UnmanagedType.U1)]
    public bool NeedNewCSys()
    {
        return m_bNeedNewCSys;
    }


    /// <summary>
    /// set new state for the need new bounds state bit.
    /// </summary>
    /// <param name="bNeedNewBounds">
    /// <para>The new state for the need new boundis.</para>
    /// </param>
    public void NeedNewBounds([MarshalAs(UnmanagedType.U1)] bool bNeedNewBounds)
    {
        m_bNeedNewBounds = bNeedNewBounds;
    }


    /// <summary>
    /// Gets the state of the need new bounds dirty bit.
    /// </summary>
    /// <returns>
    /// <para>bool</para>
    /// </returns>
    [return:MarshalAs(UnmanagedType.U1)]
    public bool NeedNewBounds()
    {
        return m_bNeedNewBounds;
    }

    /// <summary>
    /// Method that will be hooked up as a delegate to handle the
    /// WmsClient's ClientBoundsChanged event to sync up the native client
    /// </summary>
    /// <param name="pWmsClient">
    /// <para>The wms client whose bounds changed.</para>
    /// </param>
    private void ClientBoundsChanged(WmsClient pWmsClient)
    {
        // This only marks the bounds stale. The flag stays true until a caller resets it through
        // NeedNewBounds(false).
        m_bNeedNewBounds = true;
    }

    /// <summary>
    /// Unhooks only on an explicit Dispose; until then the client's events keep this receiver
    /// reachable and its flags changing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            UnhookClient();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
