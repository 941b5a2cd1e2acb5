/*
 * Holds one aiming choice: an angle kept in degrees, a power percentage and a chosen action.
 * Setting Angle, AngleRad or Power runs Validate. Validate wraps the angle into 0 to 360 and, only
 * while the action is Canon, clamps power to 20 through 100. Changing ChosenAction on its own does
 * not run Validate.
 */
using System;

namespace CylaTro
{
    public class FiringSolution
    {

        public enum Action
        {
            Canon,
            Hyperspace,
            ElectroMagnet
        }
        /// <summary>
        /// Angle in degrees
        /// </summary>
        private double angle;

        /// <summary>
        /// Angle in degrees
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set
            {
                angle = value;
                Validate();
            }
        }

        /// <summary>
        /// Angle in radians
        /// </summary>
        public double AngleRad
        {
            get
            {
                return GeomHelper.ConvertDegreesToRadians(angle);
            }
            set
            {
                // Goes through Angle, so an angle set this way is wrapped into the 0 to 360 range
                // too.
                Angle = GeomHelper.ConvertRadiansToDegrees(value);
                
            }
        }

        
        public FiringSolution()
        {
            // RandomAngle gives 0 up to 2π, so this is 0 to under 360 degrees, cut to a whole
            // number by the int cast; writing the field directly skips Validate.
            angle =(int) GeomHelper.ConvertRadiansToDegrees(GeomHelper.RandomAngle());
        }

        
        /// <summary>
        /// Power as a percentage value
        /// </summary>
        private double power =40;
        /// <summary>
        /// Power as a percentage value
        /// </summary>
        public double Power
        {
            get { return power; }
            set
            {
                power = value;
                Validate();
            }
        }



        private void Validate()
        {

            // Setting Angle inside the loop calls Validate again, so each step recurses once; e.g.
            // -30 becomes 330. Exactly 360 stays as it is, because only values above it are
            // reduced.
            while (this.Angle < 0)
            {
                this.Angle += GeomHelper.FullCircleDeg;
            }
            while (this.Angle > GeomHelper.FullCircleDeg)
            {
                this.Angle -= GeomHelper.FullCircleDeg;
            }
            // Power limits apply only for Canon; with Hyperspace or ElectroMagnet any power value
            // is kept.
            switch (chosenAction )
            {
                case Action.Canon:
                    if (power < 20)
                    {
                        power = 20;
                    }

                    if (power > 100)
                    {
                        power = 100;
                    }
                    break;
                case Action.Hyperspace :
                    break;


            }
            
            
        }

        public double PowerForDisplay
        {
            // Turns the percentage into a fraction, e.g. the default 40 gives 0.4.
            get { return power / 100; }
        }

        private Action  chosenAction;

        public Action  ChosenAction
        {
          get { return chosenAction; }
            set { chosenAction = value; }
        }
        public void CycleChosenAction()
        {
            // Switches between Canon and Hyperspace; ElectroMagnet, like any value other than
            // Canon, moves to Canon.
            if (ChosenAction == Action.Canon)
            {
                ChosenAction = Action.Hyperspace;
            }
            else
            {
                ChosenAction = Action.Canon;
            }
        }

        
    }
}
