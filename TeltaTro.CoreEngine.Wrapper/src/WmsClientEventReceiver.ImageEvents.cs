using TeltaTro.Wms;

/// <summary>
/// The handlers for the WmsClient's image properties and SRS events; ClientBoundsChanged is in
/// the other half.
/// </summary>
internal partial class WmsClientEventReceiver
{
    /// <summary>
    /// Method that will be hooked up as a delegate to handle the
    /// WmsClient's ClientImagePropertiesChanged event to sync up the native client
    /// </summary>
    /// <param name="pWmsClient">
    /// <para>The wms client whose image properties changed.</para>
    /// </param>
    private void ClientImagePropertiesChanged(WmsClient pWmsClient)
    {
        m_bNeedNewImage = true;
    }

    /// <summary>
    /// Method that will be hooked up as a delegate to handle the
    /// WmsClient's ClientSrsChanged event to sync up the native client
    /// </summary>
    /// <param name="pWmsClient">
    /// <para>The wms client whose spatial reference system changed.</para>
    /// </param>
    private void ClientSrsChanged(WmsClient pWmsClient)
    {
        m_bNeedNewCSys = true;
    }
}
