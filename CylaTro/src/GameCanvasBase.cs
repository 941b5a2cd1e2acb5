namespace CylaTro
{
    /// <summary>
    /// The display canvas abstract base object which is 
    /// overridden differently for different devices.
    /// the intent of this is to provide a consistant vector like (0,1) screen co-ordinate system
    /// regardless of the devices actual resoluion  size.
    /// </summary>
    public abstract class GameCanvasBase
    {
        /// <summary>
        /// Static, so every canvas instance shares one pair of conversion factors; the last one set
        /// applies to all.
        /// </summary>
        static double xConversion = 1, yConversion = 1; //stores conversion factors
        static int deviceScreenWidth, deviceScreenHeight;

        /// <summary>
        /// constructor initialise and store conversion factors
        /// vector (0,0) is top left and vector (1,1) is bottom right .. screens are RECTANGLES i.e. (0,1,0,1)
        /// </summary>
        public GameCanvasBase(double modelSystemWidth, double modelSystemHeight, int theDeviceScreenWidth, int theDeviceScreenHeight)
        {
            // Constructing any canvas overwrites the shared conversion factors.
            this.SetDeviceDetails(modelSystemWidth, modelSystemHeight, theDeviceScreenWidth, theDeviceScreenHeight);
        }

        public void SetDeviceDetails(double modelSystemWidth, double modelSystemHeight, int theDeviceScreenWidth, int theDeviceScreenHeight)
        {
            deviceScreenHeight = theDeviceScreenHeight;
            deviceScreenWidth = theDeviceScreenWidth;

            // Pixels per model unit, e.g. 800 pixels across a model width of 100 gives 8; a zero
            // model width gives infinity.
            XConversion = deviceScreenWidth / modelSystemWidth;
            YConversion = deviceScreenHeight / modelSystemHeight;
        }

        #region accessors

        /// <summary>
        /// gets / sets the XConversion factor
        /// </summary>
        public static double XConversion { get { return GameCanvasBase.xConversion; } set { GameCanvasBase.xConversion = value; } }

        /// <summary>
        /// gets / sets the YConversion factor
        /// </summary>
        public static double YConversion { get { return GameCanvasBase.yConversion; } set { GameCanvasBase.yConversion = value; } }

        /// <summary>
        /// converts device independant coords to device dependant pixels,  
        /// so that the "size" of anything always refers to the same size in the 
        /// device independant coordinate system
        /// </summary>
        public static int ConvertLengthX(double lengthToConvert)
        {
            // Casting to int truncates toward zero, so 2.9 pixels becomes 2.
            return (int)(lengthToConvert * GameCanvasBase.xConversion);
        }

        /// <summary>
        /// converts device independant coords to device dependant pixels,  
        /// so that the "size" of anything always refers to the same size in the 
        /// device independant coordinate system
        /// </summary>
        public static int ConvertLengthY(double lengthToConvert)
        {
            // Reads through the property while ConvertLengthX uses the field; both return the same
            // value.
            return (int)(lengthToConvert * GameCanvasBase.YConversion);
        }

        #endregion Accessors
    }
}
