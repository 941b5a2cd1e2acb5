/*
 * Wraps a Silverlight Canvas as the game's drawing surface. The model is SystemSize wide and as
 * tall as the canvas's aspect ratio gives, mapped onto the canvas's pixel size.
 */
using System;
using CylaTro;
using System.Windows;
using System.Windows.Controls;
using SilverlightWELNONEXWin;

namespace SilverlightGravityGE
{
    public class GameCanvas : GameCanvasBase
    {
        private Canvas gameCanvasGUI;

        public Canvas GameCanvasGUI
        {
            get { return gameCanvasGUI; }
        }


        /// <summary>
        /// An 800 by 600 canvas gives a model height of SystemSize times 0.75; an ActualWidth of 0
        /// gives an infinite or NaN height.
        /// </summary>
        public GameCanvas(Canvas theCanvas) : base(StarSystemModel.SystemSize, StarSystemModel.SystemSize * theCanvas.ActualHeight / theCanvas.ActualWidth, (Int32)theCanvas.ActualWidth, (Int32)theCanvas.ActualHeight)
        {


            this.gameCanvasGUI = theCanvas;
        }



    }
}
