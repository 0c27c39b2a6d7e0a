/*
 * Stores a bounding box as four doubles with plain get/set access. Its constructor parses them
 * from text, which is how GetWindowExtents and GetTableExtents in MDOperations receive coordinates
 * from TeltaTroCom.Eval.
 */
using System;

namespace LANVARIO.Ogc.Csw.Client.Metadata
{
    public class Extent
    {
        #region Fields

        private double maxX;
        private double maxY;
        private double minX;
        private double minY;

        #endregion

        #region Accessing Methods

        public double MaxX
        {
            get { return maxX; }
            set { maxX = value; }
        }

        public double MaxY
        {
            get { return maxY; }
            set { maxY = value; }
        }

        public double MinX
        {
            get { return minX; }
            set { minX = value; }
        }

        public double MinY
        {
            get { return minY; }
            set { minY = value; }
        }

        #endregion

        #region Constructor

        public Extent(string MaxX, string MaxY, string MinX, string MinY)
        {
            maxX = Convert.ToDouble(MaxX);
            maxY = Convert.ToDouble(MaxY);
            minX = Convert.ToDouble(MinX);
            minY = Convert.ToDouble(MinY);
        }

        #endregion
    }
}
