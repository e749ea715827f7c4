/*
 * Holds the name of an image type used to classify ImagemTema rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Quiz
{
    public class TipoImagemTema : BaseEntidade
    {
        #region Nome       
        public string Nome { get; set; }
        #endregion Nome
    }
}
