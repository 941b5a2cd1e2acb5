/*
 * Draws a small white particle as a random quadrilateral on the game canvas, in the same way as
 * Debris. The shape is built and added on the first Display call and only moved after that.
 * Particles it spawns are again SfxParticle, whatever type is asked for, and bullets come from
 * Factory. Planet creates this class for its particles.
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
    public class SfxParticle : ParticleModel
    {
        /// <summary>
        /// Created on the first Display call and kept for Clear; it stays null if Display never
        /// runs.
        /// </summary>
        Polygon body;

        public override void Display(GameCanvasBase gc)
        {
            if (body == null)
            {
                // Width and height both use the X conversion, so the box is square in pixels.
                body = new Polygon()
                {
                    Height = GameCanvasBase.ConvertLengthX(2 * Radius),
                    Width = GameCanvasBase.ConvertLengthX(2 * Radius),
                    Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255))
                };

                // Corners come from the four quarters of the box in clockwise order on screen, so
                // the polygon is a simple quadrilateral whose shape differs from particle to
                // particle.
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius)),
                    Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius))));
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter)),
                    Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius))));
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter)),
                    Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter))));
                body.Points.Add(new System.Windows.Point(Randomizer.LinearRangeDouble(0, GameCanvasBase.ConvertLengthX(Radius)),
                    Randomizer.LinearRangeDouble(GameCanvasBase.ConvertLengthX(Radius), GameCanvasBase.ConvertLengthX(Diameter))));


                ((GameCanvas)gc).GameCanvasGUI.Children.Add(body);




            }
            // Subtracting Radius turns the particle's centre into the top-left corner that SetLeft
            // and SetTop expect.
            Canvas.SetLeft(body, GameCanvasBase.ConvertLengthX(X - Radius));
            Canvas.SetTop(body, GameCanvasBase.ConvertLengthY(Y - Radius));

        }

        public override void Clear(GameCanvasBase gc)
        {
            // Guards against removing a shape that was never added or is already gone.
            if (((GameCanvas)gc).GameCanvasGUI.Children.Contains(body))
            {
                ((GameCanvas)gc).GameCanvasGUI.Children.Remove(body);
            }
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return new SfxParticle();
        }

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return Factory.CreateBullet(type);
        }
    }
}
