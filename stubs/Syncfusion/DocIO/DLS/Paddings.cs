// Stand-in for Syncfusion DocIO's Paddings: the inner margins of a table or cell, in points.
namespace Syncfusion.DocIO.DLS
{
    public class Paddings
    {
        private float left, right, top, bottom;

        public float Left { get { return left; } set { left = value; Definido = true; } }

        public float Right { get { return right; } set { right = value; Definido = true; } }

        public float Top { get { return top; } set { top = value; Definido = true; } }

        public float Bottom { get { return bottom; } set { bottom = value; Definido = true; } }

        /// <summary>
        /// Atribui as quatro margens de uma vez.
        /// </summary>
        public float All
        {
            set
            {
                Left = value;
                Right = value;
                Top = value;
                Bottom = value;
            }
        }

        /// <summary>
        /// Se alguma margem foi dada; a célula sem margens próprias usa as da tabela.
        /// </summary>
        internal bool Definido { get; private set; }

        internal Paddings Copiar()
        {
            return (Paddings)MemberwiseClone();
        }
    }
}
