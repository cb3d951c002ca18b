namespace SOMComponets.Templates
{
    /// <summary>
    /// RGB colour with float channels, all zero by default.
    /// </summary>
    public class coloresFloat
    {
        public float R, G, B;

        /// <summary>
        /// Constructor, los parametros tienen a 0 el valor por omision 
        /// </summary>
        public coloresFloat()
        {
            this.R = 0;
            this.G = 0;
            this.B = 0;
        }
    }
} 
