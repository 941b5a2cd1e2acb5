/*
 * Draws a debris particle as a white, randomly shaped quadrilateral on the game canvas. Display
 * builds the shape on its first call and only moves it on later calls. The shape stays in the body
 * field between frames, so Clear must get the same canvas that Display added it to. New particles
 * spawned from a debris particle are always Debris, whatever type is asked for, and bullets come
 * from Factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CylaTro;

namespace SilverlightGravityGE
{
    public class Debris: ParticleModel
    {
        /// <summary>
        /// Null until the first Display call; after that, the single shape that stands for this
        /// particle on screen.
        /// </summary>
        Polygon body;

        public override void Display(GameCanvasBase gc)
        {
            if (body == null)
            {
                body = new Polygon()
                {
                    Height = GameCanvasBase.ConvertLengthX(2 * Radius),
                    Width = GameCanvasBase.ConvertLengthX(2 * Radius),
                    Fill = new SolidColorBrush(Color.FromArgb(255,255,255,255))
                };

                // One random corner is taken from each quarter of the box, added top-left,
                // top-right, bottom-right, bottom-left, so the outline goes round the centre and
                // never crosses itself. If ConvertLengthX(Radius) is 3, this first corner lies
                // between 0 and 3 on both axes.
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(0,GameCanvasBase.ConvertLengthX(Radius)),
                    Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius))));
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter)),
                    Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius))));
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter)),
                    Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter))));
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius)),
                    Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter))));


                ((GameCanvas)gc).GameCanvasGUI.Children.Add(body);
                



            }
            // SetLeft and SetTop place the box's top-left corner, so subtracting Radius centres
            // the shape on the particle's X, Y.
            Canvas.SetLeft(body, GameCanvasBase.ConvertLengthX(X - Radius));
            Canvas.SetTop(body, GameCanvasBase.ConvertLengthY(Y - Radius));

        }

        public override void Clear(GameCanvasBase gc)
        {
            // The Contains check makes Clear harmless when Display never ran or the shape was
            // already removed.
            if (((GameCanvas)gc).GameCanvasGUI.Children.Contains(body))
            {
                ((GameCanvas)gc).GameCanvasGUI.Children.Remove(body);
            }
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return new Debris();
        }

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return Factory.CreateBullet(type);
        }
    }
}
