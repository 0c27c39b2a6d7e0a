/*
 * Holds a window's docking and floating layout. DockWindowState bundles visibility and floating
 * flags with a FloatState and a DockState, and SetDockPosition turns a stored position name back
 * into the DockPosition enum.
 */
using System;

namespace LANVARIO.MIPro
{
    public struct DockState
    {
        public TeltaTro.MelsaNex.Interop.DockPosition Position;
        public int CX;
        public int CY;
        public bool Pinned;

        public void SetDockPosition(string docPosition)
        {
            // Matching uses string.Equals, so it is ordinal and case-sensitive: "dockright"
            // matches nothing and falls through to DockLeft, and a null argument throws
            // NullReferenceException.
            if (docPosition.Equals(TeltaTro.MelsaNex.Interop.DockPosition.DockLeft.ToString()))
                Position = TeltaTro.MelsaNex.Interop.DockPosition.DockLeft;
            else if (docPosition.Equals(TeltaTro.MelsaNex.Interop.DockPosition.DockRight.ToString()))
                Position = TeltaTro.MelsaNex.Interop.DockPosition.DockRight;
            else if (docPosition.Equals(TeltaTro.MelsaNex.Interop.DockPosition.DockTop.ToString()))
                Position = TeltaTro.MelsaNex.Interop.DockPosition.DockTop;
            else if (docPosition.Equals(TeltaTro.MelsaNex.Interop.DockPosition.DockBottom.ToString()))
                Position = TeltaTro.MelsaNex.Interop.DockPosition.DockBottom;
            else if (docPosition.Equals(TeltaTro.MelsaNex.Interop.DockPosition.None.ToString()))
                Position = TeltaTro.MelsaNex.Interop.DockPosition.None;
            else
                Position = TeltaTro.MelsaNex.Interop.DockPosition.DockLeft;
        }
    }

    public class DockWindowState
    {
        public bool Floating;
        public bool Visible;
        public FloatState FloatState;
        /// <summary>
        /// DockState is a struct held in a field, so calling DockState.SetDockPosition on an
        /// instance updates that instance's value in place.
        /// </summary>
        public DockState DockState;
    }
}
