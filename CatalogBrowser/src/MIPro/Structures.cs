namespace LANVARIO.MIPro
{
    /// <summary>
    /// This class defines the TeltaTro Pro pen style
    /// </summary>
    public class Pen
    {
        private int _width;
        private int _pattern;
        private int _red;
        private int _green;
        private int _blue;


        /// <summary>
        /// The defaults give a red pen of width 2, with each value already inside the ranges the
        /// setters keep.
        /// </summary>
        public Pen()
        {
            Width = 2; 
            Pattern = 2;
            Red = 255;
            Green = 0;
            Blue = 0;

        }
        /// <summary>
        /// Width value.
        /// </summary>
        public int Width
        {
            get { return _width; }
            set
            {
                // Width is kept within 1..7; for example, 0 becomes 1 and 10 becomes 7.
                if (value < 1)
                    _width = 1;
                else if (value > 7)
                    _width = 7;
                else
                    _width = value;
            }
        }

        /// <summary>
        /// Pattern value.
        /// </summary>
        public int Pattern
        {
            get { return _pattern; }
            set
            {
                // Pattern is kept within 1..118.
                if (value < 1)
                    _pattern = 1;
                else if (value > 118)
                    _pattern = 118;
                else
                    _pattern = value;
            }
        }

        /// <summary>
        /// Red color value.
        /// </summary>
        public int Red
        {
            get { return _red; }
            set
            {
                // The Red, Green and Blue setters each keep their value within 0..255.
                if (value < 0)
                    _red = 0;
                else if (value > 255)
                    _red = 255;
                else
                    _red = value;
            }
        }
        /// <summary>
        /// Green color value.
        /// </summary>
        public int Green
        {
            get { return _green; }
            set
            {
                if (value < 0)
                    _green = 0;
                else if (value > 255)
                    _green = 255;
                else
                    _green = value;
            }
        }
        /// <summary>
        /// Blue color value.
        /// </summary>
        public int Blue
        {
            get { return _blue; }
            set
            {
                if (value < 0)
                    _blue = 0;
                else if (value > 255)
                    _blue = 255;
                else
                    _blue = value;
            }
        }
    }
    /// <summary>
    /// This class defines the TeltaTro Pro brush style
    /// </summary>
    public class Brush
    {
        /// <summary>
        /// These fields are public, so writing to them directly skips the range checks in the
        /// properties.
        /// </summary>
        public int _pattern;
        public int _foregroundColor;
        public int _backgroundColor;

        public Brush()
        {
            Pattern = 2;
            ForegroundColor = 0;
            // A BackgroundColor of -1 is the lowest value the setter allows, and the constructor
            // uses it as the default.
            BackgroundColor = -1;
        }

        /// <summary>
        /// Pattern value.
        /// </summary>
        public int Pattern
        {
            get { return _pattern; }
            set
            {
                // Values 9, 10 and 11 become 8; 12..175 pass through unchanged; anything above 175
                // becomes 175; for example, 10 gives 8 and 200 gives 175.
                if (value < 1)
                    _pattern = 1;
                else if ((value > 8) && (value < 12))
                    _pattern = 8;
                else if (value > 175)
                    _pattern = 175;
                else
                    _pattern = value;
            }
        }

        /// <summary>
        /// Foreground color value.
        /// </summary>
        public int ForegroundColor
        {
            get { return _foregroundColor; }
            set
            {
                // 16777215 is 0xFFFFFF, the largest 24-bit RGB value.
                if (value < 0)
                    _foregroundColor = 0;
                else if (value > 16777215)
                    _foregroundColor = 16777215;
                else
                    _foregroundColor = value;
            }
        }

        /// <summary>
        /// Background color value.
        /// </summary>
        public int BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                if (value < -1)
                    _backgroundColor = -1;
                else if (value > 16777215)
                    _backgroundColor = 16777215;
                else
                    _backgroundColor = value;
            }
        }
    }

    /// <summary>
    /// This class defines the overlay style for the bounding box layer property.
    /// </summary>
    public class BBoxOverlayStyle
    {

        public BBoxOverlayStyle()
        {
            this.Pen = new Pen();
            this.Brush = new Brush();
            // LayerTranslucency has no range check in its setter, unlike the pen and brush values.
            this.LayerTranslucency = 168;
        }

        /// <summary>
        /// An integer value represents how transparent the bounding box layer should be.
        /// </summary>
        public int LayerTranslucency { get; set; }

        /// <summary>
        /// A property represents the pen style for the bounding bax layer.
        /// </summary>
        public Pen Pen { get; set; }

        /// <summary>
        /// A property represents the brush style for the bounding bax layer.
        /// </summary>
        public Brush Brush { get; set; }
    }

    
}
