namespace CylaTro
{
    /// <summary>
    /// store and initialise constant slike G and timestep
    /// </summary>
    public class Constants
    {
        #region members
        /// <summary>
        /// Gravity constant, scaled by 1000 in the maths elsewhere.
        /// </summary>
        double g = 10;
        double powerConversionFactor = 0.1;
        /// <summary>
        /// Seconds per simulation step; the Brain raises it for AI trials and restores 0.02
        /// afterwards.
        /// </summary>
        double timestep = 0.02;
        #endregion

        /// <summary>
        /// the static instance of the Constants object
        /// </summary>
        static Constants instance = new Constants();
        
        /// <summary>
        /// gets the singleton static instance
        /// there is no setter so no-one can overwrite the instance with null
        /// </summary>
        public static Constants Instance
        {
            // One shared instance created when the class is first used, so changes to it affect
            // the whole game.
            get { return instance; }
        }

        #region constructor
        /// <summary>
        /// Private constructor so the only instance is the static one.
        /// </summary>
        private Constants()
        {
        }
        #endregion

        #region accessors
        /// <summary>
        /// gets / sets the G factor
        /// this is multiplied by 1000 in the maths, so use 10 to have a nice stable orbit at radius 6
        /// </summary>
        public double G
        {
            get { return this.g; }
            set { this.g = value; }
        }

        /// <summary>
        /// gets / sets the PowerConversionFactor
        /// </summary>
        public double PowerConversionFactor
        {
            get { return this.powerConversionFactor; }
            set { this.powerConversionFactor = value; }
        }

        /// <summary>
        /// gets / sets the Timestep
        /// </summary>
        public double TimeStep
        {
            get { return this.timestep; }
            set { this.timestep = value; }
        }
        #endregion 
    }
}
