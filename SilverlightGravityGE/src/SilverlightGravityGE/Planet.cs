/*
 * Draws a planet or star as an image-filled shape on the game canvas; the shape is chosen and
 * built on the first Display call and only moved after that. The planet type picks the image file,
 * some types with a random number in the name. The type also decides between a circle the size of
 * the body and a larger square centred on it. Both shapes are built and moved every frame, but at
 * most one is added to the canvas, and Clear removes that same one. Particles from a planet are
 * SfxParticle, and bullets come from Factory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows;
using CylaTro;

namespace SilverlightGravityGE
{
    public class Planet : PlanetModel
    {
        public Planet(double rad) : base(rad)
        { }

        /// <summary>
        /// Guards the one-time setup; it is set even when nothing was added to the canvas.
        /// </summary>
        bool isInitialised;
        Ellipse ellipse;
        Rectangle rectangle;
        SilverlightWELNONEXWin.StrippyPlanet1 sp1;
        /// <summary>
        /// True for Giant, Star, SuperGiant, WhiteHole and Wormhole; it picks the square over the
        /// circle for both adding and clearing.
        /// </summary>
        bool IsRectangle;
        double fullWidth;
        double innerWidth;
        /// <summary>
        /// Square size divided by body diameter, that is fullWidth over innerWidth. It stays 0 for
        /// types that use the circle, so their square has zero size.
        /// </summary>
        double haloScale;
        double haloWidth;

        public override void Display(GameCanvasBase gc)
        {
            if (!isInitialised)
            {
                int diaInPixels = GameCanvasBase.ConvertLengthY(Radius * 2);
                // Default for types with no case below, such as BlackHole. Bodies over 200 pixels
                // across get an earthlike image and smaller ones a moon image; the EarthLike case
                // repeats the same choice.
                string image = (diaInPixels > 200) ? "earthlike" + Randomizer.LinearRangeOfInt(1, 5).ToString() + ".jpg" : "moon" + Randomizer.LinearRangeOfInt(1, 16).ToString() + ".jpg";
                switch (PlanetType)
                {
                    case PlanetTypes.EarthLike:
                        image = (diaInPixels > 200) ? "earthlike" + Randomizer.LinearRangeOfInt(1, 5).ToString() + ".jpg" : "moon" + Randomizer.LinearRangeOfInt(1, 16).ToString() + ".jpg";
                        break;
                    case PlanetTypes.GasGiant:
                        image = "gasGiant" + Randomizer.LinearRangeOfInt(1, 5).ToString() + ".jpg";
                        break;
                    case PlanetTypes.Moon:
                        image = "moon" + Randomizer.LinearRangeOfInt(1, 16).ToString() + ".jpg";
                        break;
                    case PlanetTypes.Giant:
                        IsRectangle = true;
                        innerWidth = 1090;
                        fullWidth = 1386;
                        // 1386 / 1090 is about 1.27, so the square is about 27% wider than the
                        // body, and the central 1090 of the image's 1386 width spans the body's
                        // diameter.
                        haloScale = fullWidth / innerWidth;
                        haloWidth = (fullWidth - innerWidth) / innerWidth;
            
                        image = "star1.png";
                        break;
                    case PlanetTypes.Star:
                        IsRectangle = true;
                        innerWidth = 1090;
                        fullWidth = 1386;
                        haloScale = fullWidth / innerWidth;
                        haloWidth = (fullWidth - innerWidth) / innerWidth;

                        image = "star1.png";
                        break;
                    case PlanetTypes.SuperGiant:
                        IsRectangle = true;
                        innerWidth = 1090;
                        fullWidth = 1386;
                        haloScale = fullWidth / innerWidth;
                        haloWidth = (fullWidth - innerWidth) / innerWidth;

                        image = "star1.png";
                        break;
                    case PlanetTypes.Asteroid:
                        image = "asteroid1.png";
                        break;
                    case PlanetTypes.Pulsar:
                        image = "bluedwarf.png";
                        break;
                    case PlanetTypes.WhiteDwarf:
                        image = "bluedwarf.png";
                        break;
                    case PlanetTypes.WhiteHole:
                        image = "whitehole.png";
                        IsRectangle = true;
                        innerWidth = 8;
                        fullWidth = 44;
                        // 44 / 8 gives 5.5, so the square is five and a half times the body's
                        // diameter.
                        haloScale = fullWidth / innerWidth;
                        haloWidth = (fullWidth - innerWidth) / innerWidth;
                        break;
                    case PlanetTypes.Wormhole:
                        image = "WormHole900_760.png";
                        IsRectangle = true;
                        innerWidth = 760;
                        fullWidth = 900;
                        // 900 / 760 is about 1.18, so the square is about 18% wider than the body.
                        haloScale = fullWidth / innerWidth;
                        haloWidth = (fullWidth - innerWidth) / innerWidth;
                        break;
                }
                // The relative Uri names a file by its bare name, and the same brush fills both
                // shapes.
                ImageSource icon = new BitmapImage(new Uri(image, UriKind.Relative));
                ellipse = new Ellipse()
                {
                    Height = GameCanvasBase.ConvertLengthY(Radius * 2),
                    Width = GameCanvasBase.ConvertLengthX(Radius * 2),
                };

                // Scaled by haloScale; for a 20-pixel diameter and haloScale 5.5 the square is 110
                // pixels on each side.
                rectangle = new Rectangle()
                {
                    Height = haloScale * GameCanvasBase.ConvertLengthY(Radius * 2),
                    Width = haloScale * GameCanvasBase.ConvertLengthX(Radius * 2),
                };
                ImageBrush imgBrush = new ImageBrush();
                imgBrush.ImageSource = icon;

                imgBrush.ImageFailed += new EventHandler<ExceptionRoutedEventArgs>(imgBrush_ImageFailed);
                ellipse.Fill = imgBrush;
                rectangle.Fill = imgBrush;
                // Bodies of type BlackHole build their shapes but are never added to the canvas, so they
                // stay invisible.
                if (PlanetType != PlanetTypes.BlackHole)
                {
                    if (IsRectangle)
                    {
                        ((GameCanvas)gc).GameCanvasGUI.Children.Add(rectangle);
                    }
                    else
                    {
                        ((GameCanvas)gc).GameCanvasGUI.Children.Add(ellipse);
                    }
                }
                // Set even for BlackHole, so the shapes are not rebuilt on later frames.
                isInitialised = true;
            }
            // Both shapes are moved every frame, including the one that is not on the canvas.
            Canvas.SetLeft(ellipse, GameCanvasBase.ConvertLengthX(X - Radius));
            Canvas.SetTop(ellipse, GameCanvasBase.ConvertLengthY(Y - Radius));

            // Offsetting by haloScale times Radius keeps the larger square centred on the same
            // point as the circle.
            Canvas.SetLeft(rectangle, GameCanvasBase.ConvertLengthX(X - (haloScale * Radius)));
            Canvas.SetTop(rectangle, GameCanvasBase.ConvertLengthY(Y - (haloScale * Radius)));
        }

        void imgBrush_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return new SfxParticle();
        }

        public override void Clear(GameCanvasBase gc)
        {
            // Before setup nothing has been added, so there is nothing to remove.
            if (isInitialised)
            {
                if (IsRectangle)
                {
                    ((GameCanvas)gc).GameCanvasGUI.Children.Remove(rectangle);
                }
                else
                {
                    ((GameCanvas)gc).GameCanvasGUI.Children.Remove(ellipse);
                }
            }
        }

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return Factory.CreateBullet(type);
        }
    }
}
