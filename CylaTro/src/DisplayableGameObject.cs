namespace CylaTro
{
    /// <summary>
    /// Represent games objects that can be displayed.
    /// 
    /// All the methods are stubs since the representation 
    /// of these objects is gui specific.
    /// </summary>
    public abstract class DisplayableGameObject
    {
        /// <summary>
        /// Each subclass draws itself onto the canvas; the star system forwards this call to every
        /// object it holds.
        /// </summary>
        public abstract void Display(GameCanvasBase gc);
        public abstract void Clear(GameCanvasBase gc);
    }
}
