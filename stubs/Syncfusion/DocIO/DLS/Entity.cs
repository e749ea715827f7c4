// Stand-in for Syncfusion DocIO's Entity: the base of the pieces a document body holds
// (paragraphs, tables) and a paragraph holds (text ranges, pictures, breaks).
namespace Syncfusion.DocIO.DLS
{
    public abstract class Entity
    {
        /// <summary>
        /// Cópia profunda da peça, sem dono.
        /// </summary>
        internal abstract Entity Copiar();
    }
}
